/*
 * Copies the camera's rotation onto this object every frame, so the attached text faces the same
 * way as the camera. It uses the serialized camera first, else the object carrying
 * ARCameraSetting, else Camera.main.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

/// <summary>
/// 添加到文字面板下，让文字根据相机方向进行旋转
/// </summary>
public class Asset3_2_3TextRotateToCamera : MonoBehaviour
{
    [SerializeField]
    private Transform m_MainCamera;
    void Start()
    {
        if (m_MainCamera == null)
        {
            if(FindObjectOfType<ARCameraSetting>() != null)
            {
                m_MainCamera = FindObjectOfType<ARCameraSetting>().transform;
            }
            else
            {
                m_MainCamera = Camera.main.transform;
            }
        }
    }
    private void Update()
    {
        transform.eulerAngles = m_MainCamera.transform.eulerAngles;
    }
}
