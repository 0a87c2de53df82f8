/*
 * On a click released over this object's collider, hands the prefab, this GameObject's name and
 * the configured local pose, scale and light value to SolarSystemSoloPlanetContainer. The name
 * must be one of that container's dictionary keys.
 */
using UnityEngine;

public class SolarSystemClickedPlantEvent : MonoBehaviour
{
    [SerializeField]
    private GameObject m_PlanetObj;
    [SerializeField]
    private Vector3 m_OrginRot;
    [SerializeField]
    private Vector3 m_OrginPos;
    [SerializeField]
    private Vector3 m_OrginScale=new Vector3(1,1,1);
    [SerializeField]
    private float m_LightValue = 2;

    private void OnMouseUpAsButton()
    {
        SolarSystemSoloPlanetContainer.Ins.ShowSoloPlanet(m_PlanetObj, name, m_OrginPos,m_OrginRot,m_OrginScale,m_LightValue);
    }
}
