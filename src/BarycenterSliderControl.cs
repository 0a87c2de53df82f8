/*
 * Sets the time scale of the listed orbit and rotation components from a UI slider, and turns
 * LeanTouch input off while the slider is pressed. Start routes slider changes to ChangeSpeed and
 * fires them once with 0.5, so every listed component starts at that speed.
 */
using CelestialMechanics;
using Lean.Touch;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class BaryCenterSliderControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    List<CelestialOrbit> m_OrbitList = new List<CelestialOrbit>();
    [SerializeField]
    List<CelestialRotation> m_OrbitRotList = new List<CelestialRotation>();
    [SerializeField]
    LeanTouch m_LeanTouch;
    void Start()
    {
        GetComponent<Slider>().onValueChanged.AddListener(delegate (float speed)
        {
            ChangeSpeed(speed);
        });

        GetComponent<Slider>().onValueChanged.Invoke(0.5f);

        // Overwrites any serialized LeanTouch reference with the first one found in the scene; the
        // pointer handlers below toggle this instance.
        m_LeanTouch = FindObjectOfType<LeanTouch>();
    }
    public void ChangeSpeed(float speed)
    {
        foreach (CelestialOrbit o in m_OrbitList)
        {
            o.timeScale = speed;
        }
        foreach (CelestialRotation o in m_OrbitRotList)
        {
            o.timeScale = speed;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_LeanTouch.enabled = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_LeanTouch.enabled = true;
    }
}
