/*
 * Sets the playback speed of one named clip on an Animation component once at start, using the
 * clip name and speed set in the Inspector.
 */
using UnityEngine;

namespace King.WorldBarometricBelt
{
    public class AnimationSpeed : MonoBehaviour
    {
        [Header("要控制的动画")]
        [SerializeField]
        Animation m_Animation;
        [Header("动画名字")]
        [SerializeField]
        string AnimationString;
        [Header("动画速度")]
        [SerializeField]
        float speed;

        // Use this for initialization
        void Start()
        {
            // AnimationString must name a clip on m_Animation; otherwise the lookup gives no
            // animation state whose speed can be set.
            m_Animation[AnimationString].speed = speed;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
