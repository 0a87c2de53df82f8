/*
 * Switches the EasyAR camera between continuous autofocus and normal focus. Two seconds later it
 * always sets continuous autofocus again, so a normal-focus request lasts only that long.
 */
using DG.Tweening;
using UnityEngine;

public class ARCameraSetting : MonoBehaviour
{
    [SerializeField] private easyar.CameraDeviceFrameSource m_CameraDeviceFrameSource;

    public void SetFocus(bool isOpen)
    {
        Debug.Log("聚焦--------");
        if (isOpen)
        {
            m_CameraDeviceFrameSource.Device.setFocusMode(easyar.CameraDeviceFocusMode.Continousauto);
        }
        else
        {
            m_CameraDeviceFrameSource.Device.setFocusMode(easyar.CameraDeviceFocusMode.Normal);
        }

        Invoke("DelaySetFocus", 2);
    }

    private void DelaySetFocus()
    {
        m_CameraDeviceFrameSource.Device.setFocusMode(easyar.CameraDeviceFocusMode.Continousauto);
    }

}
