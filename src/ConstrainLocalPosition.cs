using UnityEngine;

/// <summary>
/// 限制拖拽范围: keeps local x within XRange (min, max) and local y within YRange while constrained
/// </summary>
public class ConstrainLocalPosition : MonoBehaviour
{
    public bool IsConstrainX;
    public bool IsConstrainY;
    public Vector2 XRange;
    public Vector2 YRange;

    // After the drag components have moved the object in Update.
    private void LateUpdate()
    {
        Vector3 pos = transform.localPosition;
        if (IsConstrainX)
        {
            pos.x = Mathf.Clamp(pos.x, XRange.x, XRange.y);
        }
        if (IsConstrainY)
        {
            pos.y = Mathf.Clamp(pos.y, YRange.x, YRange.y);
        }
        transform.localPosition = pos;
    }
}
