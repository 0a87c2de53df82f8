/*
 * Turns this object to the main camera's yaw, with pitch and roll at zero, only at the moment its
 * renderer stops being visible to any camera.
 */
using Framework;
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;

public class Asset3_2_1LookCamera : MonoBehaviour
{
    [SerializeField]
    private Camera m_MainCamera;
    void Start()
    {
        if (m_MainCamera == null)
        {
            m_MainCamera = Camera.main;
        }
    }
    private void OnValidate()
    {
    }
    private void OnBecameInvisible()
    {
        transform.eulerAngles = new Vector3(0, m_MainCamera.transform.eulerAngles.y, 0);
    }
}
