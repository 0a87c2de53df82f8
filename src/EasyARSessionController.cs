/*
 * Controls the EasyAR image tracking filter and the AR camera object. Start subscribes to
 * ARPartControl's open event, so ARPartControl.Ins must exist by then. After a three-second delay,
 * tracking is switched off unless the event has since reported AR as open.
 */
using System.Threading.Tasks;
using UnityEngine;

public class EasyARSessionController : MonoBehaviour
{
    public static EasyARSessionController Ins;
    [SerializeField]
    private GameObject m_ARCameraDevice;
    [SerializeField]
    private easyar.ImageTrackerFrameFilter m_ImageTrackFrameFilter;
    /// <summary>
    /// Last value received from OnOpenARPart, read by Start after its delay.
    /// </summary>
    private bool m_IsOpen;
    private void Awake()
    {
        Ins = this;
    }
    private async void Start()
    {
        ARPartControl.Ins.OnOpenARPart += OnOpenARParted;
        await Task.Delay(3000);
        // Left on if AR was opened meanwhile; nothing to do once this is destroyed.
        if (this != null && !m_IsOpen)
            this.m_ImageTrackFrameFilter.enabled = false;

    }

    private void OnOpenARParted(bool isOpen)
    {
        m_IsOpen = isOpen;
        this.m_ImageTrackFrameFilter.enabled = isOpen;
    }
    private void OnDestroy()
    {
        // Unsubscribing keeps the static ARPartControl from calling into this destroyed component.
        ARPartControl.Ins.OnOpenARPart -= OnOpenARParted;
    }
    /// <summary>
    /// 开关是否扫描跟踪
    /// </summary>
    /// <param name="isTrack"></param>
    public void SwitchImagetrackState(bool isTrack)
    {
        this.m_ImageTrackFrameFilter.enabled = isTrack;
    }
    /// <summary>
    /// 切换摄像机背景与UI的显示
    /// </summary>
    /// <param name="isOpen"></param>
    public void SwitchCameraBackground(bool isOpen)
    {
        m_ARCameraDevice.gameObject.SetActive(isOpen);
    }
}
