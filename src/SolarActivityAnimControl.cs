using UnityEngine;
using SolarActivity;

public class SolarActivityAnimControl : MonoBehaviour {
    public static SolarActivityAnimControl Ins;
    private Animator m_Animator;
    private void Awake() {
        Ins = this;
    }
    void Start() {
        if (m_Animator == null)
            m_Animator = GetComponent<Animator>();

    }

    /// <summary>
    /// percent is normalized time 0 to 1 on layer 0; speed 0 freezes the pose, so repeated calls
    /// scrub.
    /// </summary>
    public void PlayAnim(float percent) {
        m_Animator.Play("SunGameAnimation", 0, percent);
        m_Animator.speed = 0;
    }

    public void SetBoolAnimator(SolarActivityPointControl.PointType type, bool isTrue) {
        m_Animator.SetBool(type.ToString(), isTrue);

    }
}
