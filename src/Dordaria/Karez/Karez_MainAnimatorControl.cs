/*
 * Exposes the scene's animator through the static Ins, set in Awake, and restarts the state named
 * after a Karez_ToggleType.
 */
using UnityEngine;

namespace Dordaria.Karez {
    public class Karez_MainAnimatorControl : MonoBehaviour
    {
        public static Karez_MainAnimatorControl Ins;

        [SerializeField] private Animator m_Animator;

        private void Awake()
        {
            Ins = this;
        }

        public void PlayAnim(Karez_ToggleType animationName = Karez_ToggleType.默认)
        {
            // Using layer 0 at normalized time 0 restarts the state even if it is already playing,
            // and each enum name must match a state name.
            m_Animator.Play(animationName.ToString(), 0, 0f);
        }
    }
}
