/*
 * Handles settings page actions: clearing the Addressables cache, checking for an app update,
 * opening info pages, quitting and logging out. Clear-cache and update-check both show a spinning
 * loading image while their work runs. Afterwards they stop the spin, reset its rotation and hide
 * the image. The cache clear builds its key list from the load names in the asset dictionary on
 * the first call, and later calls reuse that list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.PlayerIdentity;
using UnityEngine.AddressableAssets;

public class SettingPanelManager : MonoBehaviour
{
    GameObject m_CurrentSubPanel;
    private GameObject m_LoadingImage;
    private bool m_IsClicked;

    /// <summary>
    /// 清除缓存
    /// </summary>
    public void ClearCache(GameObject loadingImage)
    {
        m_LoadingImage = loadingImage;
        m_LoadingImage.gameObject.SetActive(true);

        m_LoadingImage.transform.DOPause();
        // Rotates 500 degrees about z over 3 seconds; FastBeyond360 lets it turn past a full
        // circle instead of taking the shortest path.
        m_LoadingImage.transform.DORotate(new Vector3(0, 0, 500), 3, RotateMode.FastBeyond360);
        _WaitClear();
    }
    private List<string> assetKeyList = new List<string>();
    public async void _WaitClear()
    {
        ARAssetManager assetManager = new ARAssetManager();
        var data = await assetManager.AssetDic; //获取字典
        if (assetKeyList.Count == 0)
        {
            foreach (var itemArray in data)
            {
                foreach (var item in itemArray.Value)
                {
                    assetKeyList.Add(item.loadName);

                }
            }
        }
        var handle = Addressables.ClearDependencyCacheAsync(assetKeyList, true);
        await handle.Task;
        m_LoadingImage.transform.DOPause();
        // Zeroing the angle leaves the image upright for the next spin, since the tween was only
        // paused.
        m_LoadingImage.transform.localEulerAngles = Vector3.zero;//强制归零
        m_LoadingImage.gameObject.SetActive(false);
        PopPanel.Ins.PopInfo(handle.Result ? "清除缓存成功" : "清除缓存失败", 1);
    }
    /// <summary>
    /// Android检查 更新
    /// </summary>
    public void CheckAndroidUpdate(GameObject loadingImage)
    {
        m_LoadingImage = loadingImage;
        m_LoadingImage.gameObject.SetActive(true);
        m_LoadingImage.transform.DOPause();
        m_LoadingImage.transform.DORotate(new Vector3(0, 0, 500), 3, RotateMode.FastBeyond360);
        StartCoroutine(_WaitCheck());

    }
    private System.Collections.IEnumerator _WaitCheck()
    {
        CheckAppUpdateManager.Ins.CheckUpdate(true);
        // The spinner stays for a fixed second, whenever CheckUpdate finishes.
        yield return new WaitForSeconds(1);
        m_LoadingImage.transform.DOPause();
        m_LoadingImage.transform.localEulerAngles = Vector3.zero;//强制归零
        m_LoadingImage.gameObject.SetActive(false);
    }
    /// <summary>
    /// “关于我们”
    /// </summary>
    public void AboutUs()
    {
        URLManager.Ins.OpenURL(URLManager.URLEnum.关于我们);
    }
    /// <summary>
    /// “联系我们”
    /// </summary>
    public void FeedBack()
    {
        URLManager.Ins.OpenURL(URLManager.URLEnum.联系我们);

    }
    /// <summary>
    /// APP退出
    /// </summary>
    public void CloseAppBtn()
    {
        Application.Quit();
    }
    private void DelayClickClose()
    {
        m_IsClicked = false;
    }
    /// <summary>
    /// 退出登录
    /// </summary>
    public async void LogoutBtn()
    {
        PlayerIdentityManager.Current.Logout(null);
        // Reloads build index 0 right after requesting logout, without waiting for it to complete.
        SceneManager.LoadScene(0);
    }
}
