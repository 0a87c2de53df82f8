/*
 * Holds a serialized LeanMultiUpdate reference and declares pointer-down and pointer-up methods
 * that take PointerEventData; none of its methods contains statements.
 */
using Lean.Touch;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UI_AR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Asset4_3SliderPointDonw : MonoBehaviour
{
    [SerializeField]
    private LeanMultiUpdate m_RotUpdate;

    void Start()
    {
    }
    void Update()
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
    }
    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
