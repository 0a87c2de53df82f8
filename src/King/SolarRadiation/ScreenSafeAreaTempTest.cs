/*
 * Shifts this RectTransform horizontally by the left safe-area inset, one frame after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace King.SolarRadiation
{
    public class ScreenSafeAreaTempTest : MonoBehaviour
    {
        [SerializeField]
        RectTransform m_RectCanvas;
        void Start()
        {
            StartCoroutine(GetSafeArea());
        }
        IEnumerator GetSafeArea()
        {
            // Waits until the frame has rendered, then falls back to the parent Canvas when no
            // RectTransform was assigned.
            yield return new WaitForEndOfFrame();
            //如果没有找到 
            if (m_RectCanvas == null)
            {
                //从父级中找 
                m_RectCanvas = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
            }

            // A canvas localScale of 1.5 gives 2, so a safe-area x of 44 pixels becomes an
            // anchored x of 88; y is kept.
            float canvasUnitsPerPixel = 3 / m_RectCanvas.localScale.x;

            Debug.Log(canvasUnitsPerPixel + ">>>>>>");
            Vector2 _pos = GetComponent<RectTransform>().anchoredPosition;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.safeArea.x * canvasUnitsPerPixel, _pos.y);

        }

    }
}
