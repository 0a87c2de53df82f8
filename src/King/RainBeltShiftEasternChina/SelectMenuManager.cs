/*
 * Holds the ordered month buttons as a static singleton. MenuButtonManager walks Monthr by index
 * during playback, so array order sets playback order; the enum names match its month strings.
 */
using UnityEngine;

namespace King.RainBeltShiftEasternChina
{
    public class SelectMenuManager : MonoBehaviour
    {
        public static SelectMenuManager ins;

        public enum MonthrType
        {
            m_1,
            m_2,
            m_3,
            m_4,
            m_5,
            m_6,
            m_7,
            m_8,
            m_9,
            m_10,
            m_11,
            m_12,
        }
        [Header("月份")]
        public Transform[] Monthr;
        void Awake()
        {
            ins = this;
        }
        private void Start()
        {
            
        }

    }
}
