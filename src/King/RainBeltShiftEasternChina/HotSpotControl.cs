/*
 * Toggles the info panel of a clickable hotspot: each mouse release over its collider flips
 * HotspotBool. Opening asks MenuButtonManager to close hotspots, reports num, masks this object's
 * TextMeshPro label, and fills the panel with the object's name and sprite. It also plays audio
 * keyed by that name. Closing stops audio, removes the mask and hides the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace King.RainBeltShiftEasternChina
{
    public class HotSpotControl : MonoBehaviour
    {
        [Header("热点图片")]
        [SerializeField]
        Image HotSpotImage;
        [Header("热点")]
        [SerializeField]
        GameObject hotSpot;
        [Header("热点名字")]
        [SerializeField]
        Text hotSpotName;
        [Header("热点精灵")]
        [SerializeField]
        Sprite hotSpotSprite;
        [Header("当前数")]
        [SerializeField]
        private int num;
        public bool HotspotBool;


        // Start is called before the first frame update
        void Start()
        {

        }

        public void OnMouseUpAsButton()
        {
            HotspotBool = !HotspotBool;
            //开启
            if (HotspotBool)
            {
                MenuButtonManager.ins.CloseHotSpot();

                MenuButtonManager.ins.OnHotSpot(num);
                TMPMaskControl.Ins.ShowMask(HotspotBool, GetComponent<TextMeshPro>());

                hotSpot.SetActive(true);
                // The object's name is both the shown title and the audio key, so renaming it
                // changes both.
                hotSpotName.text = gameObject.name;
                HotSpotImage.sprite = hotSpotSprite;
                //开启语音
                AudioTextControl.Ins.Play(gameObject.name);
            }
            //关闭
            else
            {
                AudioTextControl.Ins.Stop();
                TMPMaskControl.Ins.ShowMask(HotspotBool, GetComponent<TextMeshPro>());
                hotSpot.SetActive(false);
            }

        }


        /// <summary>
        /// 关闭热点界面
        /// </summary>
        public void CloseHotSpot()
        {
            // Hides only the panel; HotspotBool keeps its value, so the next click may close
            // rather than open.
            hotSpot.SetActive(false);
        }
    }

}
