/*
 * Turns a clickable glacial-landform hotspot on and off. A completed click on its collider that is
 * not over UI flips HotspotBool. Opening sends the camera to Pos and PosY, clears every hotspot
 * through HotSpotControl and then reopens this one, shows the text mask, hands m_TextMeshPro to
 * VideoManage and plays narration keyed by the GameObject name. Closing returns the camera to
 * DefaultPos, shows the valley chunk again, stops narration and hides the mask. HotspotType
 * doubles as this object's index in HotSpotControl.HotSpot.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;
using zCommon.zUI;

namespace King.GlacialLandforms
{
    public class HotspotManage : MonoBehaviour
    {
        // Start is called before the first frame update
        [Header("热点显示控制")]
        public bool HotspotBool;

        [Header("热点")]
        public TextMeshPro m_TextMeshPro;

        [Header("目标位置")]
        public Vector3 Pos;
        [Header("初始位置")]
        public Vector3 DefaultPos;

        [Header("目标Y")]
        public Vector3 PosY;

        [Header("热点")]
        public Hotspot HotspotType;
        public enum Hotspot { U形谷, 冰斗, 角峰, 冰蚀洼地, 冰碛物}
        public bool UIsup;
    void Start()
        {

        }
        private void OnMouseUpAsButton()
        {
            // Clicks whose pointer also hits anything found by the EventSystem raycasters are
            // ignored, so buttons drawn over the hotspot don't toggle it.
            if (!IsPointerOverGameObject(Input.mousePosition))
            {
                HotspotBool = !HotspotBool;
                Debug.Log(HotspotType.ToString() + "______" + gameObject.name);
                CameraInteractionControl.Ins.SetCameraPos(HotspotBool ? Pos : DefaultPos, HotspotBool ? PosY : new Vector3(0, 0, 0));
                // With UIsup set the camera Z becomes -1, otherwise -1.5.
                if (UIsup)
                {

                    CameraInteractionControl.Ins.SetCameraZ(UIsup ? -1f : -1.5f);
                }
                else
                {
                    CameraInteractionControl.Ins.SetCameraZ( - 1.5f);
                }
                if (HotspotBool)
                {
                    // Order matters: CloseHotSpot sets every flag to false, this one included, and
                    // OnHotSpot then sets only this one back to true; swapped, this hotspot would
                    // end up closed.
                    HotSpotControl.ins.CloseHotSpot();
                    HotSpotControl.ins.OnHotSpot((int)HotspotType);
                    TMPMaskControl.Ins.ShowMask(HotspotBool, m_TextMeshPro, new Vector3(0, 0, 0.002f), default);
                    VideoManage.ins.m_TextMeshPro = m_TextMeshPro;
                    AudioTextControl.Ins.Play(gameObject.name, "");

                }
                else
                {
                    HotSpotControl.ins.Chunk.SetActive(true);

                    AudioTextControl.Ins.Stop();
                    CameraInteractionControl.Ins.SetCameraZ( - 1.5f);
                    TMPMaskControl.Ins.ShowMask(HotspotBool, m_TextMeshPro, default, default);
                }
            }
           
        }


        #region 判断是否点击到UI
        /// <summary>
        /// 判断是否点击到UI
        /// </summary>
        public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            eventData.position = new Vector2(screenPosition.x, screenPosition.y); //设置点击位置

            List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);

            // Any hit from any raycaster counts as being over UI, not only hits on this object.
            return results.Count > 0;
        }
        #endregion
    }
}
