/*
 * Maps the height of a drag handle to the thermometer's vertical scale, and tints its material
 * from red towards blue as that scale drops. Start must run before GetScaleY, since it caches the
 * material that the colour step writes to.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class ThermometerControl : MonoBehaviour
{
    [SerializeField] private Transform m_ThermometerContainer;
    [SerializeField] Transform m_ThermometerObj;
    private Material m_ThermometerMaterial;
    private float m_ThermometerObjScaleY;
    [SerializeField] Transform m_DragObj;
    private float m_DragObjPosY;
    private float m_RValue;
    private float m_BValue;


    void Start()
    {
        m_ThermometerMaterial = m_ThermometerObj.GetComponent<MeshRenderer>().material;
    }

    private void FixedUpdate()
    {
    }

    public void GetScaleY()
    {
        m_DragObjPosY = m_DragObj.localPosition.y;
        // A handle at y 0 gives scale 1, and one at y 2 gives 0.08 - 1 + 1 = 0.08.
        var scaleY = 0.02f * (m_DragObjPosY * m_DragObjPosY) - 0.5f * m_DragObjPosY + 1f;
        _ChangeColor(scaleY);
    }

    private void _ChangeColor(float scaleY)
    {
        m_ThermometerContainer.localScale = new Vector3(1, scaleY, 1);
        m_ThermometerObjScaleY = m_ThermometerContainer.localScale.y;
        // Red and blue always add up to 1: scale 1 gives pure red (1, 0, 0), and scale 0.08 gives
        // about (0.69, 0, 0.31).
        m_RValue = 0.33333334f * m_ThermometerObjScaleY + 0.6666667f;
        m_BValue = -0.33333334f * m_ThermometerObjScaleY + 0.33333334f;
        m_ThermometerMaterial.color = new Color(m_RValue, 0, m_BValue);
        m_ThermometerMaterial.SetColor("_EmissionColor", new Color(m_RValue, 0, m_BValue));
    }
}
