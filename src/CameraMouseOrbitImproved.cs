/*
 * Orbit camera driven by touch: one finger rotates, two fingers pinch-zoom, each with momentum
 * that decays over time. Each LateUpdate adds the velocities to the angles and distance, clamps
 * them, and places the camera at distance behind targetPos along the current rotation. Finally it
 * clamps the camera's height.
 */
using UnityEngine;

public class CameraMouseOrbitImproved:MonoBehaviour
{
    public Transform targetObj; //观察的目标物体  
    public Vector3 targetPos;//目标物体的位置  
    [Header("是否平移")]
    bool isMove=true;
    [Header("双击定位"),HideInInspector]
    bool isDoubleClickPos=true;
    public float distance = 5.0f;//摄像头距离目标物体的距离  

    public float rotationYAxis = 0.0f;//Y轴的旋转角度  
    public float rotationXAxis = 0.0f;//X轴的旋转角度  

    private float velocityX = 0.0f;//X轴旋转速度  
    private float velocityY = 0.0f;//Y周旋转速度  
    [Header("X轴旋转速度")]
    public float rotXSpeed = 5.0f;
    [Header("Y轴旋转速度")]
    public float rotYSpeed = 5.0f;

    [Header("X轴旋转的限制")]
    public float rotYMinLimit = -20f;
    public float rotYMaxLimit = 80f;

    [Header("缩放速度")]
    public float ZoomScale = 10f;
    [Header("最小缩放距离限制")]
    public float distanceMin = .5f;
    [Header("最大缩放距离限制")]
    public float distanceMax = 50f;
    [Header("摄像机最小高度")]
    public float linmitHeightMinY = -20f;
    [Header("摄像机最大高度")]
    public float linmitHeightMaxY = 50f;

    private float moveXSpeed = 20f;//X Y轴平移速度  
    private float moveYSpeed =20f;

    private float smoothTime = 2f;//时间阻尼  

    private Touch _oldTouch1;
    private Touch _oldTouch2;
    private Vector2 _touchCenter = Vector2.zero;
    public float TouchZoomFactor = 1000;
    float zoomSpeed = 10;
    /// <summary>
    /// velocityZoom starts at 30. With no input, the first frame at dt 0.016 gives about 28.1 and
    /// moves distance from 5 by -56, so it clamps to distanceMin.
    /// </summary>
    public float velocityZoom=30;
    [Range(0,10)]public float moveXVelocity=2;
    [Range(0,10)]public float moveYVelocity=2;
    void Start()
    {
        Vector3 angles = this.transform.eulerAngles;
        rotationYAxis = angles.y;
        rotationXAxis = angles.x;

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;//禁止物理旋转  
        }
    }

    /// <summary>
    /// When targetObj is set, the camera follows its position; otherwise it orbits the last stored
    /// targetPos.
    /// </summary>
    void LateUpdate()
    {


        if (targetObj != null) //声明目标物体  
        {
            targetPos = targetObj.position; //获取目标物体的位置  
            isMove = false;
            isDoubleClickPos = false;
        }else
        {
            isMove=true;
            isDoubleClickPos =true;
        }

        if (Input.touchCount ==1 && Input.touches[0].phase == TouchPhase.Moved)
        {
            // Finger movement adds to the velocities instead of setting the angles directly, which
            // gives momentum.
            velocityX += rotXSpeed * 0.1f * Input.touches[0].deltaPosition.x;
            velocityY += rotYSpeed * 0.1f * Input.touches[0].deltaPosition.y;
        }

        rotationYAxis += velocityX;
        rotationXAxis -= velocityY;

        // Only pitch is clamped, to rotYMinLimit..rotYMaxLimit (default -20..80); yaw turns
        // freely.
        rotationXAxis = ClampAngle(rotationXAxis, rotYMinLimit, rotYMaxLimit);//跟着目标旋转  
        Quaternion toRotation = Quaternion.Euler(rotationXAxis, rotationYAxis, 0);
        RaycastHit hit;

        if (Input.touchCount == 2)
        {
            var currentTouch1 = Input.GetTouch(0);
            var currentTouch2 = Input.GetTouch(1);

            for (var i = 0; i < Input.touchCount; i++)
            {
                // When either finger starts or lifts, the current touches are stored as the new
                // baseline and the frame ends early, so this frame's distance change is not
                // counted.
                if (Input.GetTouch(i).phase == TouchPhase.Began
                    || Input.GetTouch(i).phase == TouchPhase.Canceled
                    || Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    _oldTouch1 = currentTouch1;
                    _oldTouch2 = currentTouch2;
                    _touchCenter = (_oldTouch1.position + _oldTouch2.position) / 2;
                    // This return also skips placing the camera this frame.
                    return;
                }
            }

            float offset = 0;
            if (Input.GetTouch(0).phase == TouchPhase.Moved
                || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                // Offset is measured from the last frame's touches.
                var oldDistance = Vector2.Distance(_oldTouch1.position, _oldTouch2.position);
                var currentDistance = Vector2.Distance(currentTouch1.position, currentTouch2.position);
                // 两次触摸的距离差  
                offset = oldDistance - currentDistance;
                _oldTouch1 = currentTouch1;
                _oldTouch2 = currentTouch2;
            }

            // 实际移动的摄像机位置因子  
            velocityZoom +=  offset / TouchZoomFactor * zoomSpeed*ZoomScale;
        }
        // Zoom momentum decays each frame by a factor of deltaTime*4.
        velocityZoom = Mathf.Lerp(velocityZoom, 0, Time.deltaTime * 4);
        distance -= velocityZoom *2;
        
        // Computed from the distance before clamping; up to a distance of about 66.7 it stays at
        // the floor of 20, and it is used in the next frame's pinch.
        zoomSpeed = Mathf.Clamp(distance * 0.3f, 20, 2000);
        distance = Mathf.Clamp(distance, distanceMin, distanceMax);//限制摄像机到目标的距离以控制缩放    
        Physics.Linecast(targetPos, this.transform.position, out hit);
        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
        // The camera sits at -distance along the rotated forward axis from the target.
        Vector3 position = toRotation * negDistance + targetPos;

        this.transform.rotation = toRotation;
        this.transform.position = position;

        // Rotation momentum decays by deltaTime*2 each frame; for example, 10 becomes about 9.68
        // at dt 0.016.
        velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);//实现时间阻尼  
        velocityY = Mathf.Lerp(velocityY, 0, Time.deltaTime * smoothTime);
                // The height clamp applies after orbit placement, so at the limits the camera
                // leaves the orbit sphere.
                this.transform.position = new Vector3(this.transform.position.x, Mathf.Clamp(this.transform.position.y, linmitHeightMinY, linmitHeightMaxY), this.transform.position.z);
        //y高度限制

    }

    public static float ClampAngle(float angle, float min, float max)//设定摄像机围绕X Y轴的旋转角度范围  
    {
        // Shifts the angle by 360 once, and only when it is beyond ±360, before clamping to
        // min..max.
        if (angle < -360)
        {
            angle += 360;
        }

        if (angle > 360)
        {
            angle -= 360;
        }

        return Mathf.Clamp(angle, min, max);
    }


}
