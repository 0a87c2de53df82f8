/*
 * Handles the 七月 menu entry in the same way as the January handler. It subscribes to TheMenuEvent
 * in Start and acts only on its own type.
 */
using UnityEngine;
using DG.Tweening;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class TheMenuJulyManage : MonoBehaviour
    {
        [Header("七月控制")]
        [SerializeField]
        private GameObject JulyObj;
        [Header("闪烁")]
        [SerializeField]
        private GameObject[] Blinking;
        [Header("目标位置")]
        [SerializeField]
        private Vector3 Pos;
        // Start is called before the first frame update
        void Start()
        {
            TheMenuEvent.ins.theMenuEvent += JulyManage;
        }
        void JulyManage(EnumManage.TheMenuEnum type, bool isup)
        {
            if (type == EnumManage.TheMenuEnum.七月)
            {
                JulyObj.SetActive(isup);
                OnBlinking(isup);
                // OnBlinking shows every blinking item, and element 3 is then hidden again.
                // Blinking therefore needs at least four entries.
                Blinking[3].SetActive(false);
                TheMenuManage.ins.DefaultEarth.SetActive(!isup);
                CameraInteractionControl.Ins.SetCameraPos(Pos, false);
                TheMenuManage.ins.OnArrows(true);
                AudioTextControl.Ins.Play(type.ToString(), "");
                // When switching off, audio for this type is started and then stopped immediately.
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                }
            }
        }
        void OnBlinking(bool isup)
        {
            for (int i = 0; i < Blinking.Length; i++)
            {
                Blinking[i].SetActive(isup);
            }
        }
    }
}
