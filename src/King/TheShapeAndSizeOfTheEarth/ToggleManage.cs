/*
 * A tab toggle whose TitleInt chooses what it controls. Value 0 hides the size objects while on,
 * shows the hotspot and equator, and moves the camera. Value 1 shows the size objects, hides the
 * hotspot and toggles the eclipse moon set. Both play narration on every change, and switching off
 * stops it straight away, so narration only continues while the toggle is on. Every other TitleInt
 * only recolours the title and stops narration when switched off.
 */
using UnityEngine;
using UnityEngine.UI;
namespace King.TheShapeAndSizeOfTheEarth
{
    public class ToggleManage : MonoBehaviour
    {
        /// <summary>
        /// 标题文本
        /// </summary>
        [Header("标题文本")]
        [SerializeField] Text TitleText;
        /// <summary>
        /// 标题记录
        /// </summary>
        [Header("标题记录")]
        [SerializeField] int TitleInt;
        // Start is called before the first frame update
        void Start()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isup) =>
            {
                OnToggle(isup);
            });

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnToggle(bool isup)
        {
            // The title is white when on and dark grey (56/255 per channel) when off.
            TitleText.color = isup ? new Color(1, 1, 1, 1) : new Color(56f / 255, 56f / 255, 56f / 255, 1);
            if (TitleInt == 0)
            {
                AudioTextControl.Ins.Play("地球的形状和大小", "");
                // The argument is inverted, so the size objects hide while this view is on.
                EarthManage.ins.OnEarhSize(isup?false:true);
                EarthManage.ins.EarhSizeHotspot.SetActive(isup);
                EarthManage.ins.EarhSizeEquator.SetActive(isup);
                // On moves the camera to (46,30,25) with (3,0,0); off returns it to (0,0,52) with
                // (1.5,0,0).
                CameraInteractionControl.Ins.SetCameraPos(isup ? new Vector3(46, 30, 25) : new Vector3(0, 0, 52), isup ? new Vector3(3, 0, 0) : new Vector3(1.5f,0,0), false);
            }
            else if (TitleInt == 1)
            {
                AudioTextControl.Ins.Play("地球的影子", "");
                EarthManage.ins.OnEarhSize(true);
                EarthManage.ins.EarhSizeHotspot.SetActive(false);
                EarthManage.ins.OnEarhEclipseMoon(isup);

            }

            if (!isup)
            {
                // Runs after Play, so on switch-off the narration just started is cut at once.
                AudioTextControl.Ins.Stop();
            }

        }


    }

}
