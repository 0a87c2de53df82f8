/*
 * Sets the range of two top spotlights from the selected object's scale. It also switches the
 * valley scene between day and night animator states and then raises OnSwitchDayNightEvent for
 * listeners such as the Asset2_5 menu.
 */
using Lean.Common;
using UnityEngine;

public class ValleyWindControl : MonoBehaviour
{

    [SerializeField] LeanSelectable m_LeanSelectable;
    [SerializeField] Light m_TopSpotLight0;
    [SerializeField] Light m_TopSpotLight1;

    // Use this for initialization
    void Start()
    {
        if (m_LeanSelectable != null)
        {
            m_LeanSelectable.OnSelected.AddListener(() =>
            {
                // The range is ten times the x scale, so a scale of 2 gives a range of 20.
                m_TopSpotLight0.range = m_LeanSelectable.transform.localScale.x * 10;
                m_TopSpotLight1.range = m_LeanSelectable.transform.localScale.x * 10;
            });
        }
    }

    public event System.Action<bool> OnSwitchDayNightEvent;
    public void SwitchDayNitght(bool isDay)
    {
        print(isDay);
        if (isDay)
        {
            GetComponent<Animator>().Play("MainAnimDay");
        }
        else
        {
            GetComponent<Animator>().Play("MainAnimNight");
        }

        if (OnSwitchDayNightEvent != null)
        {
            OnSwitchDayNightEvent(isDay);
        }
    }
}
