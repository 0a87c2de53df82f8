/*
 * Switches the app into and out of AR mode. SwitchARPanel shows a loading popup, then
 * _ActivationCheck awaits the release flag. When that flag is set and no activation is recorded,
 * it queries activation and stops at the activate panel if the query fails. Otherwise it
 * initializes EasyAR if needed, and _SwitchARPanel fades a loading mask in while it instantiates
 * the AR Panel prefab or releases it. After the fade, _DelaySwitch flips the camera background,
 * this canvas and the AR part, and the mask fades out a second later.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ARPanel : MonoBehaviour
{
    public static ARPanel Ins;

    public event Action<bool> SwitchARPanleEvent;

    public enum PanelType
    {
        Scaning,
        ScanSuccess,
        ShowAssets
    }

    public PanelType CurrentPanelType;

    [SerializeField]
    private CanvasGroup m_LoadingMaskCanvasGroup;

    /// <summary>
    /// A non-empty value makes ARMenuLittlePanel report where this asset is; that class clears the
    /// field after reading it.
    /// </summary>
    public string PopAssetName;

    /// <summary>
    /// Once true it stays true, so later switches skip the activation query.
    /// </summary>
    bool m_IsActivation;
    bool m_IsRelease;

    UnityEngine.Object m_ResObj;
    GameObject m_InsObj;

    private void Awake()
    {
        Ins = this;

    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(WaitInit());
    }

    IEnumerator WaitInit()
    {
        // Hides the canvas only after the first frame has ended.
        yield return new WaitForEndOfFrame();
        GetComponent<Canvas>().enabled = false;
    }

    public void SwitchARPanel(bool isOpen)
    {
        PopPanel.Ins.PopInfo("正在加载，请稍后",1.5f);
        _ActivationCheck(isOpen);

    }

    async void _ActivationCheck(bool isOpen)
    {
        m_IsRelease = await CheckAppUpdateManager.Ins.GetRelease();
        if (m_IsRelease && !m_IsActivation)
        {
            m_IsActivation = await QRScanManager.Ins.JudgeActivation();

            if (!m_IsActivation)
            {
                QRScanManager.Ins.ShowActivatePanel(true);
                return;
            }
        }

        if (!easyar.EasyARController.Initialized)
        {
            Debug.Log(">>>>>>>>>>>>>>>");
            easyar.EasyARController.Initialize();
        }
        _SwitchARPanel(isOpen);
    }

    public event Action<bool> OnShowARPanel;

    void _SwitchARPanel(bool isOpen)
    {
        m_LoadingMaskCanvasGroup.gameObject.SetActive(true);
        // Pausing first stops a fade-out still running from _DisplayLoadingMask, so it cannot undo
        // the new fade-in.
        m_LoadingMaskCanvasGroup.DOPause();
        m_LoadingMaskCanvasGroup.DOFade(1, .3f).SetEase(Ease.Linear).OnComplete(() =>
        {
            StartCoroutine(_DelaySwitch(isOpen));
        });

        if (isOpen)
        {
            // The prefab is loaded once and kept in m_ResObj, and only one instance exists while
            // m_InsObj is set.
            if(m_ResObj==null)
            {
                m_ResObj = Resources.Load<GameObject>("AR/AR Panel");
            }

            if (m_InsObj == null)
            {
                m_InsObj = Instantiate(m_ResObj, transform) as GameObject;
            }
        }
        else
        {
            // Closing goes through OnDestroy to _Release, which destroys the instance and unloads
            // the prefab.
            OnDestroy();
        }

        // OnShowARPanel fires right away, while SwitchARPanleEvent fires only after the mask has
        // faded in.
        if (OnShowARPanel != null)
        {
            OnShowARPanel(isOpen);
        }
    }

    private IEnumerator _LoadAssetBundle(string path)
    {
        AssetBundleLoaderMgr.instance.Init();
        yield return new WaitForSeconds(2);
        Instantiate(AssetBundleLoaderMgr.instance.LoadAsset<GameObject>(path, "AR Panel"), transform);

        yield return null;
    }

    private void OnDestroy()
    {
        _Release();
    }

    void _Release()
    {
        if(m_InsObj!=null)
        {
            Destroy( m_InsObj);
        }
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }
    }

    IEnumerator _DelaySwitch(bool isOpen)
    {
        // Yields once before switching.
        yield return new WaitForSeconds(0);
        EasyARSessionController.Ins.SwitchCameraBackground(isOpen);
        GetComponent<Canvas>().enabled = isOpen;
        ARPartControl.Ins.SwitchARPart(isOpen);
        StartCoroutine(_DisplayLoadingMask());
        if (SwitchARPanleEvent != null)
        {
            Debug.Log("---------------------");
            SwitchARPanleEvent(isOpen);
        }

    }

    IEnumerator _DisplayLoadingMask()
    {
        // Keeps the mask fully shown for one second after the switch, then fades it out over 0.3
        // seconds and deactivates it.
        yield return new WaitForSeconds(1);
        m_LoadingMaskCanvasGroup.DOPause();
        m_LoadingMaskCanvasGroup.DOFade(0, .3f).OnComplete(() =>
        {
            m_LoadingMaskCanvasGroup.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Stops the voice with empty arguments and closes straight away, skipping the popup and
    /// activation check that SwitchARPanel runs.
    /// </summary>
    public void BackBtnClicked()
    {
        AssetsVoicePanel.Ins.PlayVoice("", "", null);
        _SwitchARPanel(false);
    }

    /// <summary>
    /// Toggles only the canvas and leaves the AR part, camera background and events as they are.
    /// </summary>
    public void ShowPanel(bool isShow)
    {
        GetComponent<Canvas>().enabled = isShow;
    }
}
