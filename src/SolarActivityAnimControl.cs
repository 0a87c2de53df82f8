using UnityEngine;
using SolarActivity;

public class SolarActivityAnimControl : MonoBehaviour {
    public static SolarActivityAnimControl Ins;
    private Animator m_Animtor;
    private void Awake() {
        Ins = this;
    }
    void Start() {
        if (m_Animtor == null)
            m_Animtor = GetComponent<Animator>();

    }

    /// <summary>
    /// precent is normalized time 0 to 1 on layer 0; speed 0 freezes the pose, so repeated calls
    /// scrub.
    /// </summary>
    public void PlayAnim(float precent) {
        m_Animtor.Play("SunGameAnimation", 0, precent);
        m_Animtor.speed = 0;
    }

    public void SetBoolAnimator(SolarActivityPointControl.PointType type, bool isTrue) {
        m_Animtor.SetBool(type.ToString(), isTrue);

    }
}
