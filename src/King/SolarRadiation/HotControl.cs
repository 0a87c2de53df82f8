/*
 * Turns a clickable 3D hotspot into an on/off switch for one of three scenes in the solar
 * radiation view. A click that does not land on UI flips isup. Opening hides the shared menus and
 * legends held by SolarRadiationManage, then picks the audio, video, electromagnetic wave objects
 * and camera position by HotInt. Closing restores the initial UI and wave state.
 * ElectromagneticWave is used by both paths and by OnElectromagneticWave, and it needs at least
 * three entries because index 2 is set on its own after each bulk change.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace King.SolarRadiation
{
    public class HotControl : MonoBehaviour
    {
        /// <summary>
        /// Flipped on every accepted click; true means this hotspot is currently open.
        /// </summary>
        [Header("控制热点的开启关闭")]
        public bool isup;
        /// <summary>
        /// Selects the branch in OnMouseUpAsButton: 0, 1 or 2. Any other value runs only the shared
        /// open and close steps.
        /// </summary>
        [Header("热点记录")]
        [SerializeField] int HotInt;
        [Header("当前热点文本")]
        [SerializeField] TMPro.TextMeshPro m_textMeshPro;
        [Header("太阳辐射")]
        [SerializeField] GameObject SolarRadiation;

        [Header("视频")]
        [SerializeField] GameObject m_Video;

        [Header("电磁波")] [SerializeField] GameObject[] ElectromagneticWave;
        /// <summary>
        /// pos and focusPos are passed together to SetCameraPos, and only when HotInt is 2.
        /// </summary>
        [Header("默认值")]
        [SerializeField] Vector3 pos;
        [Header("推进值")]
        [SerializeField] Vector3 focusPos;
        void Start()
        {
        }

        void Update()
        {

        }
        /// <summary>
        /// Unity calls this when the mouse is released over the same collider it was pressed on.
        /// Clicks with UI under the pointer are dropped, so a button drawn over the scene does not
        /// also toggle the hotspot.
        /// </summary>
        private void OnMouseUpAsButton()
        {
            if (!IsPointerOverGameObject(Input.mousePosition))
            {
                isup = !isup;
                if (isup)
                {
                    SolarRadiationManage.ins.OnHotClose();
                    SolarRadiationManage.ins.OnHot(HotInt);

                    //初始化设置
                    SolarRadiationManage.ins.InitializeUI.SetActive(false);
                    //热点菜单
                    SolarRadiationManage.ins.RadiationMenu.SetActive(false);
                    //辐射值 热量值
                    SolarRadiationManage.ins.RadiationLegend[0].SetActive(false);
                    SolarRadiationManage.ins.RadiationLegend[1].SetActive(false);
                    
                    if (HotInt == 0)
                    {
                        AudioTextControl.Ins.Play(gameObject.name);
                      
                        //是否开启视频
                        m_Video.SetActive(true);
                        //电磁波
                        OnElectromagneticWave(false);
                        //摄像机动画
                        CameraInteractionControl.Ins.SetCameraPos(new Vector3(0f, 0f, 35f),new Vector3(0f, 0f, 0f));
                        // All waves were just switched off, so this leaves only the third wave
                        // object visible.
                        ElectromagneticWave[2].SetActive(true);
                    }
                    else if (HotInt == 1)
                    {
                        AudioTextControl.Ins.Play(gameObject.name);
                       
                        // isup is always true at this point, so every wave is switched on, and
                        // then the third one is hidden again.
                        OnElectromagneticWave(isup);
                        CameraInteractionControl.Ins.SetCameraPos(new Vector3(0f, 0f, 35f),new Vector3(0f, 0f, 0f));
                        ElectromagneticWave[2].SetActive(false);
                    }
                    else if (HotInt == 2)
                    {
                        AudioTextControl.Ins.Stop();
                        OnElectromagneticWave(false);
                        //地球菜单
                        SolarRadiationManage.ins.RadiationMenu.SetActive(true);
                        // Only hotspot 2 uses the inspector-set camera values; the other two use
                        // the fixed view at (0, 0, 35).
                        CameraInteractionControl.Ins.SetCameraPos(pos, focusPos);
                        ElectromagneticWave[2].SetActive(true);
                    }
                    //关掉的时候
                    this.SolarRadiation.SetActive(false);
                    //开启文本遮罩
                    TMPMaskControl.Ins.ShowMask(true, m_textMeshPro);
                }
                else
                {
                    SolarRadiationManage.ins.InitializeUI.SetActive(true);
                    this.SolarRadiation.SetActive(true);
                    AudioTextControl.Ins.Stop();
                    TMPMaskControl.Ins.ShowMask(false, m_textMeshPro);
                    OnElectromagneticWave(false);
                    SolarRadiationManage.ins.RadiationMenu.SetActive(false);
                    SolarRadiationManage.ins.RadiationLegend[0].SetActive(false);
                    SolarRadiationManage.ins.RadiationLegend[1].SetActive(false);
                    // After the bulk switch-off, the third wave is shown again, as in the initial
                    // state.
                    ElectromagneticWave[2].SetActive(true);
                    // HotInt 0 and 1 already moved the camera to (0, 0, 35) on open. Only hotspot
                    // 2, which used pos and focusPos, needs to be sent back here.
                    if (HotInt == 2)
                    {
                        CameraInteractionControl.Ins.SetCameraPos(new Vector3(0f, 0f, 35f),new Vector3(0f, 0f, 0f));
                    }
                }
            }
        }

        /// <summary>
        /// 电磁波开启
        /// </summary>
        /// <param name="isup"></param>
        private void OnElectromagneticWave(bool isup)
        {
            Debug.Log("电磁波：" + isup);
            for (int i = 0; i < ElectromagneticWave.Length; i++)
            {
                ElectromagneticWave[i].SetActive(isup);
            }
        }

        /// <summary>
        /// Rewinds the media player held by VideoManage and hides the video object that hotspot 0
        /// shows.
        /// </summary>
        public void OnClose()
        {
            VideoManage.ins.m_MediaPlayer.Control.Rewind();
            m_Video.SetActive(false);
        }
        /// <summary>
		/// 检查鼠标是否点击UI
		/// </summary>
		/// <param name="screenPosition"></param>
		/// <returns></returns>
		public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
            return results.Count > 0;
        }
    }
}
