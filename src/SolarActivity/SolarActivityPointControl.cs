/*
 * Acts as the parent hub for the solar activity points. Select broadcasts a selection change and
 * its point type to every subscribed SolarActivityPointEvent, and the hub holds the sprites they
 * use when selected and unselected.
 */
using UnityEngine;
namespace SolarActivity
{
    public class SolarActivityPointControl : MonoBehaviour
    {
        public Sprite SelectSprite;
        public Sprite DeSelectSprite;
        public enum PointType
        {
            太阳风,
            黑子,
            耀斑,
            日珥,
            日冕物质抛射,
        }
        public event System.Action<bool, PointType> m_SelectEvent;

        public void Select(bool isSelect, PointType pointType)
        {
            // Skips the call when no point has subscribed yet.
            if (m_SelectEvent != null)
            {
                m_SelectEvent(isSelect, pointType);
            }

        }
    }
}
