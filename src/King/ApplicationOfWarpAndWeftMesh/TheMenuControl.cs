/*
 * A menu toggle that, when its value changes, recolours its label and reports its type name and
 * state to MenuManagement. It then writes the type name into the type field of every
 * LatitudeCotrol on MenuManagement.Positioning, or writes a single space when switched off. Every
 * Positioning object must carry a LatitudeCotrol.
 */
using King.ApplicationOfWarpAndWeftMesh;
using UnityEngine;
using UnityEngine.UI;
namespace King.ApplicationOfWarpAndWeftMesh
{
    public class TheMenuControl : MonoBehaviour
    {

        [Header("字体")]
        [SerializeField] private Text m_typeface;

        public enum TheMenuEnum
        {
            定位置,
            定方向,
            量算距离,
        }

        [Header("当前类型")]
        public TheMenuEnum type;
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnfaceChangeColor(isup);
                // MenuManagement is told before the positioning types change; it passes the same
                // enum name string on, and CityPositionControl compares by name.
                MenuManagement.ins.OnToggleControl(type.ToString(), isup);
                if (isup)
                {
                    SetPositioningType(type.ToString());
                }
                else
                {
                    SetPositioningType(" ");
                }
            });
        }

        void OnfaceChangeColor(bool isup)
        {
            // Off gives opaque black; on sets all three channels to 255.
            m_typeface.color = new Color(isup ? 255 : 0, isup ? 255 : 0, isup ? 255 : 0, 255);
        }



        void SetPositioningType(string type)
        {
            // Every positioning object gets the same string, so the last toggle to change decides
            // the type for all of them.
            for (int i = 0; i < MenuManagement.ins.Positioning.Length; i++)
            {
                MenuManagement.ins.Positioning[i].GetComponent<LatitudeCotrol>().type = type;
            }
        }
    }

}
