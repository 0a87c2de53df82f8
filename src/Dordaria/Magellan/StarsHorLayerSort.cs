/*
 * Spaces its RectTransform children in a row, each one seventh of this object's width further
 * right. Pressing A reruns the layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dordaria.Magellan
{
    public class StarsHorLayerSort : MonoBehaviour
    {
        private RectTransform m_BtnRectTrans;
        void Start()
        {
            StartCoroutine(_SetPadding());
        }

        IEnumerator _SetPadding()
        {
            yield return new WaitForEndOfFrame();
            // A width of 700 gives 100, placing the children at x = 0, 100, 200 and so on, all
            // with y = 0.
            var padding = GetComponent<RectTransform>().rect.width / 7;
            Debug.Log(padding);
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector3(padding * i, 0, 0);
            }

        }

        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.A))
            {
                StartCoroutine(_SetPadding());
            }
        }
    }
}
