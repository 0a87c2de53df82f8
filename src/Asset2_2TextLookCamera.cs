/*
 * Turns this object every frame to face a camera transform, and uses the main camera when none is
 * set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 名字朝向摄像机
/// </summary>
public class Asset2_2TextLookCamera : MonoBehaviour
{
    [SerializeField] private Transform m_MainCamera;

    private void Start()
    {
        if (m_MainCamera == null)
        {
            m_MainCamera = Camera.main.transform;
        }
    }

    private void Update()
    {
        this.transform.LookAt(m_MainCamera);
    }
}
