/*
 * Switches a scene between day and night. It sets the "isday" flag on two animators, plays the
 * matching sun and moon state, and then raises OnSwitchDayNightEvent so that listeners such as the
 * 2_6 menu follow. A frame clip on a legacy Animation plays once at start.
 */
using UnityEngine;

public class SwithcDayNight2_6Control : MonoBehaviour
{

    [SerializeField] private Animator m_SunMoonAnimtor;

    [SerializeField] private Animation m_FrameAnimation;
    [SerializeField] private Animator m_SeaLanWindObjAnimator;
    [SerializeField] private Animator m_ThermometerAnimator;
    public event System.Action<bool> OnSwitchDayNightEvent;

    void Start()
    {
        m_FrameAnimation.Play("外框Anim");
    }
    public void SwitchDayNight(bool isDay)
    {
        m_SeaLanWindObjAnimator.SetBool("isday",isDay);
        m_ThermometerAnimator.SetBool("isday",isDay);
        if (isDay)
        {
            m_SunMoonAnimtor.Play("SunMoonDay", 0);
        }
        else
        {
            m_SunMoonAnimtor.Play("SunMoonNight", 0);
        }

        if (OnSwitchDayNightEvent != null)
        {
            OnSwitchDayNightEvent(isDay);
        }
    }
}
