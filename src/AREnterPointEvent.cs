using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// 课本页上的AR入口点: hands its image target's found and lost events to ARAssetImageTargeManager,
/// and on tap instantiates its lesson model and hands it over to be shown
/// </summary>
public class AREnterPointEvent : MonoBehaviour
{
    /// <summary>
    /// 带有 ImageTargetController 的识别图物体
    /// </summary>
    public GameObject PointImageTargetEvent;
    /// <summary>
    /// 课程模型的 Addressables 地址 (AssetConfiguration.csv 的 loadName)
    /// </summary>
    [SerializeField] private string m_LoadName;
    private easyar.ImageTargetController m_ImageTarget;
    private bool m_IsLoading;

    private void Awake()
    {
        m_ImageTarget = PointImageTargetEvent.GetComponent<easyar.ImageTargetController>();
        m_ImageTarget.TargetFound += OnTargetFound;
        m_ImageTarget.TargetLost += OnTargetLost;
    }

    private void OnDestroy()
    {
        if (m_ImageTarget != null)
        {
            m_ImageTarget.TargetFound -= OnTargetFound;
            m_ImageTarget.TargetLost -= OnTargetLost;
        }
    }

    private void OnTargetFound()
    {
        ARAssetImageTargeManager.Ins.RecognitionImage(m_ImageTarget);
    }

    private void OnTargetLost()
    {
        ARAssetImageTargeManager.Ins.LostImage(m_ImageTarget);
    }

    /// <summary>
    /// Taps while the model is loading are ignored.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (m_IsLoading)
        {
            return;
        }
        m_IsLoading = true;
        // An instance, so that ResetDestroyInsObj's ReleaseInstance destroys it.
        Addressables.InstantiateAsync(m_LoadName).Completed += _OnLoaded;
    }

    private void _OnLoaded(AsyncOperationHandle<GameObject> handle)
    {
        m_IsLoading = false;
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            ARAssetImageTargeManager.Ins.SetInsObj(handle, this);
        }
        else
        {
            Debug.Log("模型加载失败 " + m_LoadName);
        }
    }
}
