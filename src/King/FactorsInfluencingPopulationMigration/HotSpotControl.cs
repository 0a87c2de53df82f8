/*
 * Toggles a hotspot on click and ignores clicks made while the pointer is over UI. Turning it on
 * shows this object's TextMeshPro mask, clears every hotspot flag through TheMenuManagement, plays
 * narration named after the object and marks this hotspot as current. Unless the object is 巴基斯坦,
 * it also opens the info panel with the hotspot's name and sprite. Turning it off stops the audio,
 * hides the mask and the panel, then plays the 其他因素 narration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace King.FactorsInfluencingPopulationMigration
{
    public class HotSpotControl : MonoBehaviour
    {
        [Header("热点图片"),SerializeField]
        private Image HotSpotImage;
        [Header("热点"),SerializeField]
        private GameObject hotSpot;
        [Header("热点名字"),SerializeField]
        private Text hotSpotName;
        [Header("热点精灵"), SerializeField]
        private Sprite hotSpotSprite;
        [Header("当前数"), SerializeField]
        private int num;

        public bool HotspotBool;

        void Start()
        {
            
        }

        public void OnMouseUpAsButton()
        {
            if (!IsPointerOverGameObject(Input.mousePosition))
            {
                HotspotBool = !HotspotBool;
                if (HotspotBool)
                {
                    TMPMaskControl.Ins.ShowMask(HotspotBool, gameObject.GetComponent<TMPro.TextMeshPro>(), Vector3.zero);
                    // CloseHotSpot clears HotspotBool on every hotspot, including this one, and
                    // OnHotSpot then sets it back to true. This object ends up as the only hotspot
                    // flagged and becomes the current mask target.
                    TheMenuManagement.ins.CloseHotSpot();
                    AudioTextControl.Ins.Play(gameObject.name, "");
                    TheMenuManagement.ins.OnHotSpot(gameObject.name);
                    if (gameObject.name == "巴基斯坦")
                    {
                        return;
                    }
                    hotSpot.SetActive(true);
                    hotSpotName.text = gameObject.name;
                    HotSpotImage.sprite = hotSpotSprite;
                }
                else
                {
                    AudioTextControl.Ins.Stop();
                    TMPMaskControl.Ins.ShowMask(HotspotBool, gameObject.GetComponent<TMPro.TextMeshPro>(), Vector3.zero);
                    hotSpot.SetActive(false);
                    AudioTextControl.Ins.Play("其他因素", "");
                }
            }
        }

        public void CloseHotSpot()
        {
            hotSpot.SetActive(false);
        }

        public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            // Any hit from the EventSystem raycasters counts, so any UI element under the pointer
            // blocks the click.
            return results.Count > 0;
        }
    }
}
