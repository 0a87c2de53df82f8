/*
 * Colours EPOOutline outlines from m_color, with index 0 as the normal colour and index 1 as the
 * highlight. Awake publishes the instance in ins for HotManageUI.
 */
using EPOOutline;
using UnityEngine;
namespace King.WorldAverageTemperatureInJuly
{
    public class BorderColorControl : MonoBehaviour
    {
        public static BorderColorControl ins;
        public Outlinable[] m_outlinable;
        public Color[] m_color;
        private void Awake()
        {
            ins = this;
        }
        private void Start()
        {

        }
        private void Update()
        {

        }
        public void OnOutlinable(int num, bool isup)
        {
            // Expects num inside m_outlinable and at least two colours; HotManageUI passes indices
            // 0 to 3.
            m_outlinable[num].OutlineParameters.Color = isup ? m_color[1] : m_color[0];
        }
        public void CancelOutlinable()
        {
            // Puts every outline back to colour 0, so that at most one is highlighted after a
            // later OnOutlinable call.
            for (int i = 0; i < m_outlinable.Length; i++)
            {
                m_outlinable[i].OutlineParameters.Color = m_color[0];
            }
        }
    }
}
