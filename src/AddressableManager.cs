/*
 * Refreshes Addressables content catalogs once at startup. Start launches a coroutine that
 * initializes Addressables and asks which catalogs have remote updates. If any are reported, it
 * updates exactly those, then releases both handles. Results are only logged, and no other code is
 * notified.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;

using System.Collections;
using System.Collections.Generic;
public class AddressableManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the last instance that woke up.
    /// </summary>
    public static AddressableManager Ins;
    private AsyncOperationHandle<List<string>> m_CheckHandle;

    void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        StartCoroutine(_CheckCatalogsUpdate());

    }

    private IEnumerator _CheckCatalogsUpdate()
    {
        //初始化异步
        AsyncOperationHandle handle = Addressables.InitializeAsync();

        //先进行异步初始化
        yield return handle;

        //检查Catalogs更新
        m_CheckHandle = Addressables.CheckForCatalogUpdates(false);
        // Passing false for auto-release keeps the handle valid after it completes, so Status and
        // Result can still be read; it is released by hand at the end of the coroutine.
        yield return m_CheckHandle;

        switch (m_CheckHandle.Status)
        {
            case AsyncOperationStatus.Failed:
                Debug.LogError("检测Catalogs失败.....");
                break;
            case AsyncOperationStatus.Succeeded:
                //可以拿到更新的列表的id列表
                List<string> catalogs = m_CheckHandle.Result;

                // A null or empty result means every catalog is current, so no update request is
                // made.
                if (catalogs != null && catalogs.Count > 0)
                {
                    Debug.Log("有新的资源列表catalogs可以更新+++++");
                    AsyncOperationHandle<List<IResourceLocator>> updateHandle = Addressables.UpdateCatalogs(m_CheckHandle.Result, false);
                    yield return updateHandle;
                    switch (updateHandle.Status)
                    {
                        case AsyncOperationStatus.Failed:
                            Debug.Log("catalog更新失败");
                            break;
                        case AsyncOperationStatus.Succeeded:
                            Debug.Log("catalog更新成功");
                            break;
                    }
                    Addressables.Release(updateHandle);

                }
                else
                {
                    Debug.Log("没有新的资源列表catalogs可以更新--------");
                }
                break;
        }
        Addressables.Release(m_CheckHandle);
    }

}
