/*
 * Holds the scene's globe-lesson objects for other components, through the static ins that Start
 * sets. Callers such as ToggleManage must therefore run after this Start. Each method shows or
 * hides one group: the satellite map, the size objects, the eclipse moon set, the perspective
 * objects or the home page buttons. OnOnTheEclipseProcessButton coordinates the eclipse process
 * view as a whole: narration, perspective objects, home page, the AR panel, camera position and
 * camera interaction, with each of them set the opposite way for on and off.
 */
using UnityEngine;

namespace King.TheShapeAndSizeOfTheEarth
{
    public class EarthManage : MonoBehaviour
    {
        /// <summary>
        /// Set in Start; if there are several instances, the last one to start wins.
        /// </summary>
        public static EarthManage ins;


        /// <summary>
        /// 地球卫星图
        /// </summary>
        [Header("地球卫星图")]
        public GameObject EarhSatelliteMap;

        /// <summary>
        /// 地球大小
        /// </summary>
        [Header("地球大小")]
        public GameObject[] EarhSize;

        /// <summary>
        /// 地球大小热点
        /// </summary>
        [Header("地球大小热点")]
        public GameObject EarhSizeHotspot;

        /// <summary>
        /// 地球赤道周长
        /// </summary>
        [Header("地球赤道周长")]
        public GameObject EarhSizeEquator;


        /// <summary>
        /// 地球月食
        /// </summary>
        [Header("地球月食")]
        public GameObject[] EarhEclipseMoon;

        [Header("地球视角")]
        /// <summary>
        /// 地球视角
        /// </summary>
        public GameObject[] EarthPerspective;

        /// <summary>
        /// 主页地方都要隐藏的按钮
        /// </summary>
        [Header("主页所有")]
        public GameObject[] HomePage;
        void Start()
        {
            ins = this;
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 切换点击执行
        /// </summary>
        public void OnEarhSatelliteMap()
        {
            // This only opens the map; EarthSatelliteMap.OnReturn hides it again.
            EarhSatelliteMap.SetActive(true);
            AudioTextControl.Ins.Stop();
        }

        public void OnEarhSize(bool isup)
        {
            for (int i = 0; i < EarhSize.Length; i++)
            {
                EarhSize[i].SetActive(isup);
            }
        }


        public void OnEarhEclipseMoon(bool isup)
        {
            // Needs at least three entries. Entry 1 must carry a LoadingEvent, whose enabled state
            // follows isup; its rotation is reset on every call, so it always starts from
            // identity.
            EarhEclipseMoon[0].SetActive(isup);
            EarhEclipseMoon[1].GetComponent<LoadingEvent>().enabled = isup;
            EarhEclipseMoon[1].transform.localRotation = Quaternion.identity;
            EarhEclipseMoon[2].SetActive(isup);
        }

        /// <summary>
        /// 月食过程切换按钮
        /// </summary>
        /// <param name="isup"></param>
        public void OnOnTheEclipseProcessButton(bool isup)
        {
            // Narration stops when entering the process view and plays again when leaving it.
            if (isup)
            {
                AudioTextControl.Ins.Stop();
            }
            else
            {
                AudioTextControl.Ins.Play("地球的影子","");
            }
            OnTheEclipseProcess(isup);
            // The home page is hidden exactly while the process view is shown.
            OnHomePage(isup ? false : true);
            ARPanel.Ins.ShowPanel(!isup);
            // On moves the camera to (0,0,30) with (0,12,0). Off returns it to (0,0,52) with
            // (1.5,0,0), the same home values that ToggleManage uses.
            CameraInteractionControl.Ins.SetCameraPos(isup ? new Vector3(0, 0, 30) : new Vector3(0, 0, 52), isup ? new Vector3(0, 12, 0) : new Vector3(1.5f,0,0), false);
            // Camera interaction is switched off while the process view is shown.
            CameraInteractionControl.Ins.SwitchInteraction(isup ? false : true ,true);
            
            

        }

        /// <summary>
        /// 月食过程显示关闭
        /// </summary>
        /// <param name="isup"></param>
        public void OnTheEclipseProcess(bool isup)
        {
            for (int i = 0; i < EarthPerspective.Length; i++)
            {
                EarthPerspective[i].SetActive(isup);
            }
        }

        /// <summary>
        /// 主页显示关闭
        /// </summary>
        /// <param name="isup"></param>
        public void OnHomePage(bool isup)
        {
            for (int i = 0; i < HomePage.Length; i++)
            {
                HomePage[i].SetActive(isup);
            }
        }
    }
}
