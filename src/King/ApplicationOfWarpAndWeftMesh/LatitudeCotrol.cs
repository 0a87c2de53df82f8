/*
 * Makes an object into a click toggle that acts only when its type is "定位置". Turning it on closes
 * any current positioning through MenuManagement, opens the positioning numbered by mun, and shows
 * latitudeText filled with LatitudeString. Turning it off closes positioning and hides the text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.ApplicationOfWarpAndWeftMesh
{
    public class LatitudeCotrol : MonoBehaviour
    {
        [Header("纬度文本"),SerializeField]
        private Text latitudeText;
        [Header("纬度内容"),SerializeField]
        private string LatitudeString;
        [Header("经纬度控制")]
        public bool isLatitude;
        [Header("当前菜单类型")]
        public string type;
        [Header("当前数值"),SerializeField]
        private int mun;
        
        void Start()
        {
            
        }

        private void OnMouseUpAsButton()
        {
            if (type=="定位置")
            {
                isLatitude = !isLatitude;
                if (isLatitude)
                {
                    // Positioning is closed before this one is opened, which clears anything
                    // another toggle left open.
                    MenuManagement.ins.ClosePositioning();
                    MenuManagement.ins.OnPositioning(mun);
                    latitudeText.text = LatitudeString;
                    latitudeText.gameObject.SetActive(true);
                }
                else
                {
                    MenuManagement.ins.ClosePositioning();
                    latitudeText.gameObject.SetActive(false);
                }
            }
        }
    }
}
