/*
 * A selection frame that, while IsSlider is true, moves itself under each point passed to SetPos,
 * shows that point's text and counts the moves. SelectConfirm then either clears the selection or
 * selects the current point, broadcasting through SelectEvent and SelectPointManager.SelectPoint.
 * It then resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dordaria.WorldClimateTypes
{
    public class SelectFramePanel : MonoBehaviour
    {
        public static SelectFramePanel Ins;
        private Transform m_CurrentPointer;

        [HideInInspector]
        public bool IsSlider;
        private int m_SliderCount;
        [SerializeField] private Text m_InfoText;

        public System.Action<bool, PointOnClickEvent> SelectEvent;

        private void Awake()
        {
            Ins = this;
        }

        public void SetPos(Transform trans, string infoStr)
        {
            if (IsSlider)
            {
                GetComponent<Canvas>().enabled = true;
                transform.SetParent(trans);
                transform.localPosition = Vector3.zero;
                m_CurrentPointer = trans;
                m_SliderCount += 1;
                m_InfoText.text = infoStr;
                m_InfoText.enabled = true;
            }

        }

        public void SelectConfirm(PointOnClickEvent point)
        {
            IsSlider = false;
            // Deselection happens only when the confirmed point is already selected, is where the
            // frame sits, and the frame moved once, as with one SetPos on P followed by
            // SelectConfirm(P). Two moves make the count 2 and select instead.
            if (point.IsSelect && point.gameObject == m_CurrentPointer.gameObject && m_SliderCount == 1)
            {
                GetComponent<Canvas>().enabled = false;
                if (SelectEvent != null)
                {
                    SelectEvent(false, m_CurrentPointer.GetComponent<PointOnClickEvent>());
                }
                SelectPointManager.Ins.SelectPoint(SelectPointManager.WorldClimateEnum.empty);
            }
            else
            {
                if (SelectEvent != null)
                {
                    SelectEvent(true, m_CurrentPointer.GetComponent<PointOnClickEvent>());
                    m_InfoText.enabled = false;
                }
                // The climate type comes from the point the frame sits on, not from the point
                // argument.
                SelectPointManager.Ins.SelectPoint(m_CurrentPointer.GetComponent<PointOnClickEvent>().ClimateType);
            }
            m_SliderCount = 0;
        }
    }

}
