using UnityEngine;

/// <summary>
/// 3D (非AR) 模式的场景: the ground plane under the model
/// </summary>
public class AssetSceneControl : MonoBehaviour
{
    public static AssetSceneControl Ins;
    [SerializeField] private GameObject m_Plane;

    private void Awake()
    {
        Ins = this;
    }

    public void ShowPlane(bool isShow)
    {
        m_Plane.SetActive(isShow);
    }
}
