/*
 * Makes a city marker pulse while a menu type it belongs to is switched on through
 * MenuManagement.MenuEvent. Up to three types, type1 to type3, are compared with the incoming
 * string by enum name. A field left at its default 空 therefore only matches a type string of "空".
 * Switching on ramps _EmissionColor to red in 0.3 s, then cycles it back and forth toward an
 * orange without end. Any switch-off event, of whatever type, stops the pulse and eases the
 * emission back to red over 1 s.
 */
using DG.Tweening;
using King.ApplicationOfWarpAndWeftMesh;
using UnityEngine;
namespace King.TheShapeAndSizeOfTheEarth
{
    public class CityPositionControl : MonoBehaviour
    {
        public enum CityPosEnum
        {
            空,
            定位置,
            定方向,
            量算距离,
            例如,
        }
        public CityPosEnum type1;
        public CityPosEnum type2;
        public CityPosEnum type3;
        void Start()
        {
            MenuManagement.ins.MenuEvent += OnToggleControl;
        }

        public void OnToggleControl(string Type, bool isup)
        {
            if (isup)
            {
                // The comparison is on names, so 定位置 from TheMenuControl's enum matches the value
                // with the same name in CityPosEnum.
                if (Type == type1.ToString() || Type == type2.ToString() || Type == type3.ToString())
                {
                    // Kills the running yoyo tween before a new one starts, so two tweens don't
                    // fight over _EmissionColor.
                    GetComponent<MeshRenderer>().materials[0].DOKill();
                    GetComponent<MeshRenderer>().materials[0].DOColor(Color.red, "_EmissionColor", 0.3f).OnComplete(() =>
                    {
                        // Loops of -1 make the pulse yoyo forever, until a later DOKill stops it.
                        GetComponent<MeshRenderer>().materials[0].DOColor(new Color(1f, 0.7884127f, 0f), "_EmissionColor", 1f).SetLoops(-1, LoopType.Yoyo);
                    });
                }
            }
            else
            {
                Debug.Log("11111+++" + isup);
                // The off branch does not check the type, so switching off any menu entry resets
                // every marker that is listening.
                GetComponent<MeshRenderer>().materials[0].DOKill();
                GetComponent<MeshRenderer>().materials[0].DOColor(Color.red, "_EmissionColor", 1f);
            }
        }



    }
}
