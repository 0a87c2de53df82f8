// Stand-in for Lean Touch / Lean Common (Lean.Touch, Lean.Common): components with the fields the scripts set; LeanPitchYaw turns its transform.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Lean.Common
{
    public class LeanConstrainScale : MonoBehaviour
    {
    }

    public class LeanManualRotate : MonoBehaviour
    {
    }

    public class LeanSelectable : MonoBehaviour
    {
        readonly UnityEvent m_OnSelected = new UnityEvent();

        public UnityEvent OnSelected => m_OnSelected;
    }
}

namespace Lean.Touch
{
    public class LeanFinger
    {
    }

    public struct LeanFingerFilter
    {
        public int RequiredFingerCount;
        public int RequiredMouseButtons;
    }

    public class LeanTouch : MonoBehaviour
    {
        public static event Action<LeanFinger> OnFingerDown;

        // Host/tests: a finger touches the screen.
        public static void FingerDown(LeanFinger finger)
        {
            OnFingerDown?.Invoke(finger);
        }
    }

    /// <summary>
    /// LeanDragCamera, LeanFingerTap, LeanPinchScale and the other empty classes react to no
    /// fingers here, unlike Lean Touch, where they pan, tap and pinch.
    /// </summary>
    public class LeanDragCamera : MonoBehaviour
    {
    }

    public class LeanDragTranslate : MonoBehaviour
    {
        public LeanFingerFilter Use;
    }

    public class LeanFingerTap : MonoBehaviour
    {
    }

    public class LeanMultiUpdate : MonoBehaviour
    {
    }

    public class LeanPinchScale : MonoBehaviour
    {
    }

    public class LeanPinchCamera : MonoBehaviour
    {
        public float Zoom;
    }

    // Sets the transform's local rotation to (Pitch, Yaw, 0), each clamped when its clamp is on.
    public class LeanPitchYaw : MonoBehaviour
    {
        public float Pitch;
        public bool PitchClamp = true;
        public float PitchMin = -90;
        public float PitchMax = 90;
        public float Yaw;
        public bool YawClamp;
        public float YawMin = -45;
        public float YawMax = 45;

        public void SetPitch(float newPitch)
        {
            Pitch = newPitch;
            Apply();
        }

        public void SetYaw(float newYaw)
        {
            Yaw = newYaw;
            Apply();
        }

        // Turns the forward axis towards a world point.
        public void RotateToPosition(Vector3 point)
        {
            var p = transform.position;
            float x = point.x - p.x, y = point.y - p.y, z = point.z - p.z;
            Pitch = -MathF.Atan2(y, MathF.Sqrt(x * x + z * z)) * Mathf.Rad2Deg;
            Yaw = MathF.Atan2(x, z) * Mathf.Rad2Deg;
            Apply();
        }

        /// <summary>
        /// Reapplies the stored angles each frame with no finger input or damping; in Lean Touch,
        /// finger drags change Pitch and Yaw.
        /// </summary>
        void LateUpdate()
        {
            Apply();
        }

        void Apply()
        {
            if (PitchClamp)
            {
                Pitch = Mathf.Clamp(Pitch, PitchMin, PitchMax);
            }
            if (YawClamp)
            {
                Yaw = Mathf.Clamp(Yaw, YawMin, YawMax);
            }
            transform.localRotation = Quaternion.Euler(Pitch, Yaw, 0);
        }
    }
}
