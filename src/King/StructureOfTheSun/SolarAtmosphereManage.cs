/*
 * Reacts to the atmosphere entry of the sun structure menu, which TheMenuEvent broadcasts. Turning
 * it on hides the whole sun model, shows the cutaway legend and hotspots, moves the camera to Pos
 * and dissolves Piece and Cake in. Turning it off reverses this and returns the camera to
 * DefaultPos.
 */
using DG.Tweening;
using UnityEngine;

namespace King.StructureOfTheSun
{
    public class SolarAtmosphereManage : MonoBehaviour
    {
        [Header("整体")]
        [SerializeField] GameObject SunEntire;
        [Header("太阳内部图例")]
        [SerializeField] GameObject SunIllustration;
        [Header("热点")]
        [SerializeField] GameObject HotSpot;
        [Header("太阳内核")]
        [SerializeField] GameObject Cake;
        [Header("光球层")]
        [SerializeField] GameObject Piece;
        [Header("相机聚焦位置")]
        [SerializeField] Vector3 Pos;
        [Header("默认位置")]
        [SerializeField] Vector3 DefaultPos;
        private void Start()
        {
            // TheMenuEvent sets ins in Awake, and Awake runs before any Start for objects active
            // at load, so the instance is already set here.
            TheMenuEvent.ins.MyTheMenuEvent += MyTheMenuEvent;
        }
        private void MyTheMenuEvent(TheMenuEnum.TheMenuenum type, bool isup)
        {
            if (type == TheMenuEnum.TheMenuenum.太阳的结构大气层)
            {
                SunIllustration.SetActive(isup);
                HotSpot.SetActive(isup);
                CameraInteractionControl.Ins.SetCameraPos(isup?Pos: DefaultPos);
                // Played for both states; the off branch stops it again right away.
                AudioTextControl.Ins.Play("太阳的结构-大气层");
                if (!isup)
                {
                    SunEntire.SetActive(true);
                    // Pauses any tweens on the transform before the dissolve value is tweened back
                    // to 0 over one second.
                    Piece.transform.DOPause();
                    Piece.GetComponent<MeshRenderer>().materials[0].DOFloat(0f, "_Dissolve", 1f).OnComplete(() => { });
                    Cake.transform.DOPause();
                    Cake.GetComponent<MeshRenderer>().materials[0].DOFloat(0f, "_Dissolve", 1f);
                    AudioTextControl.Ins.Stop();
                }
                else
                {
                    SunEntire.SetActive(false);
                    Piece.GetComponent<MeshRenderer>().materials[0].DOFloat(1f, "_Dissolve", 1f).OnComplete(() => { });
                    Cake.GetComponent<MeshRenderer>().materials[0].DOFloat(1f, "_Dissolve", 1f);
                }
            }
        }
    }
}
