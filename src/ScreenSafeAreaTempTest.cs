/*
 * Shifts this UI element right by the screen's safe-area left inset, converted into canvas units.
 * It waits one frame so the canvas scale is in place before reading it.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ScreenSafeAreaTempTest : MonoBehaviour
{
    [SerializeField] RectTransform m_RectCanvas;

    void Start()
    {
        StartCoroutine(GetSafeArea());
    }

    IEnumerator GetSafeArea()
    {
        yield return new WaitForEndOfFrame();
        if (m_RectCanvas == null)
        {
            // Falls back to the RectTransform of the nearest parent Canvas.
            m_RectCanvas = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        }
        // Converts screen pixels to canvas units; for example, a canvas scale of 0.5 turns a
        // safeArea.x of 88 into 176.
        float scale = 1f / m_RectCanvas.localScale.x;
        Debug.Log(scale+">>>>>>");
        var anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        // Only the anchored X changes; Y is kept.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.safeArea.x * scale, anchoredPosition.y);
    }
}
