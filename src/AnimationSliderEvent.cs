/*
 * Connects pointer and drag events on the slider to two other systems. Pressing the slider
 * disables the scene's LeanTouch so the touch does not also drive camera gestures, and releasing
 * re-enables it. Beginning a drag pauses the playback tween of the nearest AnimationSliderControl,
 * and ending the drag resumes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimationSliderEvent : MonoBehaviour,IPointerUpHandler,IPointerDownHandler,IBeginDragHandler,IEndDragHandler
{
    /// <summary>
    /// 抬起
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        // Returns without change when no LeanTouch exists in the scene.
        if (FindObjectOfType<Lean.Touch.LeanTouch>() != null)
        {
            FindObjectOfType<Lean.Touch.LeanTouch>().enabled = true;
        }
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (FindObjectOfType<Lean.Touch.LeanTouch>() != null)
        {
            FindObjectOfType<Lean.Touch.LeanTouch>().enabled = false;
        }
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // GetComponentInParent searches this object first, then its ancestors.
        GetComponentInParent<AnimationSliderControl>().IsDrag = true;
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        GetComponentInParent<AnimationSliderControl>().IsDrag = false;
    }
}
