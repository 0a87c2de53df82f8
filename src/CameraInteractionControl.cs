/*
 * Singleton camera controller over Lean components found in children: a pitch/yaw pivot, a
 * pinch-zoom camera and a drag camera. Callers pack yaw, pitch and zoom into one Vector3 for
 * SetCameraPos. Some overloads also tween the camera's local Z and the pivot's focus point. Others
 * lock rotation ranges, set drag bounds or toggle rotate and zoom input. Start must run before any
 * of these calls, since it caches the components.
 */
using DG.Tweening;
using Lean.Common;
using Lean.Touch;
using System.Threading.Tasks;
using UnityEngine;

public class CameraInteractionControl : MonoBehaviour
{
    public static CameraInteractionControl Ins;
    LeanPitchYaw m_PitchYaw;
    LeanPinchCamera m_PinchCamera;
    LeanDragCamera m_DragCamera;
    bool m_IsDrag;
    public delegate void Func();

    /// <summary>
    /// Setting this also enables or disables the drag camera component.
    /// </summary>
    public bool IsDrag
    {
        get => m_IsDrag;

        set
        {
            m_IsDrag = value;
            m_DragCamera.enabled = m_IsDrag;
        }
    }

    /// <summary>
    /// 调整相机位置
    /// </summary>
    [SerializeField] Vector3 m_CurrentPos;
    private void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        m_PitchYaw = GetComponentInChildren<LeanPitchYaw>();
        m_PinchCamera = GetComponentInChildren<LeanPinchCamera>();
        m_DragCamera = GetComponentInChildren<LeanDragCamera>();

    }

    public void SetCameraToPos(Vector3 Pos)
    {
        m_PitchYaw.RotateToPosition(Pos);
    }

    /// <summary>
    /// 设置相机拖拽限制范围
    /// </summary>
    public void SetCameraDragConstrain(Vector2 x, Vector3 y)
    {
        // Whether the bounds apply follows the current IsDrag value.
        m_DragCamera.GetComponent<ConstrainLocalPosition>().IsConstrainX = IsDrag;
        m_DragCamera.GetComponent<ConstrainLocalPosition>().IsConstrainY = IsDrag;
        m_DragCamera.GetComponent<ConstrainLocalPosition>().XRange = x;
        m_DragCamera.GetComponent<ConstrainLocalPosition>().YRange = y;
    }

    /// <summary>
    /// 调整相机旋转缩放
    /// x代表Yaw, 左右旋转
    /// y代表Pitch 上下旋转
    /// z代表相机离中心的距离 zoom
    /// </summary>
    /// <param name="pos">Vector2 x Yaw, y Pitch; z zoom</param>
    public CameraInteractionControl SetCameraPos(Vector3 pos,bool isReturnZero=false)
    {
        // This overload always re-centres the pivot to local zero over 0.3 s.
        m_PitchYaw.transform.DOLocalMove(Vector3.zero, 0.3f);
        _SetCameraPos(pos);
        return this;
    }

    public CameraInteractionControl SetCameraPos(Vector3 pos,float cameraZ, Vector3 focusPos=default, bool isReturnZero=false)
    {
        _SetCameraPos(pos);
        // Running tweens are paused before new ones start so that two tweens do not move the same
        // transform at once.
        m_PinchCamera.transform.DOPause();
        m_PinchCamera.transform.DOLocalMoveZ(cameraZ, 0.3f);
        m_PitchYaw.transform.DOPause();
        m_PitchYaw.transform.DOLocalMove(focusPos, 0.3f);

        // Returning this lets callers chain further calls.
        return this;
    }

    public CameraInteractionControl SetCameraPos(Vector3 pos,Vector3 focusPos,bool isReturnZero = false)
    {
        _SetCameraPos(pos);
        m_PitchYaw.transform.DOPause();
        m_PitchYaw.transform.DOLocalMove(focusPos, 0.3f);

        return this;
    }

    /// <summary>
    /// 调整相机运动幅度
    /// </summary>
    public void LockCameraView(bool isLockPitch, Vector2 pitch, bool isLockYaw, Vector2 yaw)
    {
        // The flags decide whether the min/max values below are applied; the values are stored
        // either way.
        m_PitchYaw.PitchClamp = isLockPitch;
        m_PitchYaw.YawClamp = isLockYaw;

        m_PitchYaw.PitchMin = pitch.x;
        m_PitchYaw.PitchMax = pitch.y;
        m_PitchYaw.YawMin = yaw.x;
        m_PitchYaw.YawMax = yaw.y;
    }

    public void SwitchInteraction(bool isRotate ,bool isZoom)
    {
        StartCoroutine(_SwitchWait(isRotate, isZoom));
    }

    System.Collections.IEnumerator _SwitchWait(bool isRotate, bool isZoom)
    {
        // The 0.2 s delay applies the change after input that may still be in progress, such as
        // the press that triggered it.
        yield return new WaitForSeconds(0.2f);
        m_PitchYaw.enabled = isRotate;
        m_PinchCamera.enabled = isZoom;
    }

    void _SetCameraPos(Vector3 pos, bool isReturnZero = false)
    {
        m_PitchYaw.SetYaw(pos.x);
        m_PitchYaw.SetPitch(pos.y);
        m_PinchCamera.Zoom = pos.z;
        if (isReturnZero)
        {
            // Re-centres only X and Y and keeps the drag camera's current depth.
            m_DragCamera.transform.DOLocalMove(new Vector3(0, 0, m_DragCamera.transform.localPosition.z), 0.3f);
        }
    }

    /// <summary>
    /// Returns to its caller at once; func runs after about 500 ms.
    /// </summary>
    public async void OnCompleted(Func func)
    {
        await Task.Delay(500);
        func();
    }

    public void SetCameraZ(float z)
    {
        // A zero-length tween, so the camera jumps instead of gliding.
        m_PinchCamera.transform.DOLocalMoveZ(z, 0);
    }

    void GetCurrentPos()
    {
        // Uses the same layout that SetCameraPos takes: yaw, pitch, zoom.
        m_CurrentPos = new Vector3(m_PitchYaw.Yaw, m_PitchYaw.Pitch, m_PinchCamera.Zoom);
    }
}
