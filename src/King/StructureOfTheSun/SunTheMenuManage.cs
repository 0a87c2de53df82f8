/*
 * Handles the top sun entry of the menu. On either state change it plays audio named after the
 * enum value and returns the camera to DefaultPos; on switch-off it stops that audio at once.
 */
using DG.Tweening;
using UnityEngine;

namespace King.StructureOfTheSun
{
    public class SunTheMenuManage : MonoBehaviour
    {
        [Header("默认位置")]
        [SerializeField] Vector3 DefaultPos;
        void Start()
        {
            TheMenuEvent.ins.MyTheMenuEvent += OnTheMenuEvent;
        }

        // Update is called once per frame
        void Update()
        {
        }
        public void OnTheMenuEvent(TheMenuEnum.TheMenuenum type, bool isup)
        {
            if (type == TheMenuEnum.TheMenuenum.太阳)
            {
                AudioTextControl.Ins.Play(type.ToString());
                 CameraInteractionControl.Ins.SetCameraPos(DefaultPos);
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                }
            }
        }
    }
}
