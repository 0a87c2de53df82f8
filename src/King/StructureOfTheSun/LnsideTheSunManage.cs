/*
 * Opens or closes a cutaway view of the sun's interior when the main menu reports its interior
 * entry. Start subscribes to TheMenuEvent.ins, so that instance must already exist. Opening hides
 * the whole sun, shows the legend and hotspots, moves the camera to Pos and drives the _Dissolve
 * value of the core and photosphere materials to 1 over one second. Closing shows the whole sun
 * again, returns the camera to DefaultPos and drives _Dissolve back to 0.
 */
using UnityEngine;
using DG.Tweening;

namespace King.StructureOfTheSun
{
    public class LnsideTheSunManage : MonoBehaviour
    {
        [Header("整体")]
        [SerializeField]
        GameObject SunEntire;

        [Header("太阳内部图例")]
        [SerializeField]
        GameObject SunIllustration;

        [Header("热点")]
        [SerializeField]
        GameObject HotSpot;

        [Header("太阳内核")]
        [SerializeField]
        GameObject Cake;

        [Header("光球层")]
        [SerializeField]
        GameObject Piece;

        [Header("相机聚焦位置")]
        [SerializeField]
        Vector3 Pos;

        [Header("默认位置")]
        [SerializeField]
        Vector3 DefaultPos;

        void Start()
        {
            TheMenuEvent.ins.MyTheMenuEvent += MyTheMenuEvent;
        }

        void MyTheMenuEvent(TheMenuEnum.TheMenuenum type, bool isup)
        {

            // Other menu types are ignored, so the view is only restored when this same type
            // arrives with isup false.
            if (type == TheMenuEnum.TheMenuenum.太阳的结构内部)
            {
                SunIllustration.SetActive(isup);
                HotSpot.SetActive(isup);
                CameraInteractionControl.Ins.SetCameraPos(isup ? Pos : DefaultPos);
                AudioTextControl.Ins.Play("太阳的结构-内部", "");


                if (!isup)
                {
                    SunEntire.SetActive(true);
                    // Pauses any tween whose target is the transform before the dissolve reverses;
                    // tweens on the material are a separate target and are not paused by this.
                    Piece.transform.DOPause();
                    Piece.GetComponent<MeshRenderer>().materials[0].DOFloat(0,"_Dissolve",1).OnComplete(() =>
                    {
                       
                    });
                    Cake.transform.DOPause();
                     Cake.GetComponent<MeshRenderer>().materials[0].DOFloat(0, "_Dissolve", 1);
                    AudioTextControl.Ins.Stop();
                }
                else
                {
                    SunEntire.SetActive(false);
                   
                    Piece.GetComponent<MeshRenderer>().materials[0].DOFloat(1, "_Dissolve", 1).OnComplete(() =>
                    {

                    });
                    Cake.GetComponent<MeshRenderer>().materials[0].DOFloat(1, "_Dissolve", 1);
                }

            }
        }
    }
}
