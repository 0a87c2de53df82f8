// Stand-in for EasyAR Sense (easyar, EasyAR.Sense.Permission): camera, tracker and image targets that a host or test finds and loses.
using System;
using UnityEngine;

namespace easyar
{
    public enum CameraDeviceFocusMode
    {
        Normal = 0,
        Continousauto = 2
    }

    public class CameraDevice
    {
        public CameraDeviceFocusMode FocusMode { get; private set; }

        public bool setFocusMode(CameraDeviceFocusMode focusMode)
        {
            FocusMode = focusMode;
            return true;
        }
    }

    public class CameraDeviceFrameSource : MonoBehaviour
    {
        public CameraDevice Device { get; } = new CameraDevice();
    }

    public class EasyARController : MonoBehaviour
    {
        public static bool Initialized { get; private set; }

        public static bool Initialize()
        {
            Debug.Log("EasyAR: initialized");
            return Initialized = true;
        }
    }

    public class ImageTargetController : MonoBehaviour
    {
        public event Action TargetFound;
        public event Action TargetLost;
        public bool IsTracked { get; private set; }

        /// <summary>
        /// Find and Lose stand in for EasyAR's tracking, which raises TargetFound and TargetLost
        /// itself; each event fires only when IsTracked changes, so a repeated Find raises nothing.
        /// </summary>
        public void Find()
        {
            if (!IsTracked)
            {
                IsTracked = true;
                TargetFound?.Invoke();
            }
        }

        public void Lose()
        {
            if (IsTracked)
            {
                IsTracked = false;
                TargetLost?.Invoke();
            }
        }
    }

    public class ImageTrackerFrameFilter : MonoBehaviour
    {
    }
}

namespace EasyAR.Sense.Permission
{
    public enum PermissionState
    {
        Allow = 0,
        Denied = 1
    }

    public static class PermissionsState
    {
        public static PermissionState CameraPermission { get; set; } = PermissionState.Allow;

        public static PermissionState GetCameraPermissionState()
        {
            return CameraPermission;
        }

        public static void OpenAppSettings()
        {
            Debug.Log("EasyAR: open the app's system settings");
        }
    }
}
