/*
 * Raises an event wired in the inspector when this object's collider is clicked with the mouse.
 */
using UnityEngine;
using UnityEngine.Events;

public class ClickSunMoonObjEvent : MonoBehaviour
{
    public float Interval = 0.2f;
    public UnityEvent OnMouseDownClicked;
    private float firstClicked = 0f;
    private float secondClicked = 0f;

    private void OnMouseDown()
    {
        if (OnMouseDownClicked != null)
        {
            OnMouseDownClicked.Invoke();
        }
    }
}
