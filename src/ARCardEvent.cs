/*
 * Drives one asset card in the AR menu. Start waits a frame for the AssetCard the panel assigns,
 * fills the texts, loads the picture, and asks Addressables for the download size of the card's
 * resources. A positive size shows Ready with a download button, and zero shows the enter and
 * clear buttons. A download runs in Downing with progress drawn in Update; a clear runs in
 * Deleting before the size is checked again. The red dot follows a "new"/"old" PlayerPrefs value
 * keyed by title, shared with the panel's JudgeRedDot.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class ARCardEvent : MonoBehaviour
{

    private ARAssetsMenuPanel.AssetCard m_AssetCard;
    [SerializeField] private Image m_MainImage;
    [SerializeField] private Text m_TitleText;
    [SerializeField] private Text m_PartText;
    [SerializeField] private Button m_DownBtn;
    [SerializeField] private Image m_PercentImage;
    [SerializeField] private Text m_DownInfoText;
    [SerializeField] private Button m_AREnterBtn;
    [SerializeField] Image m_RedDotImage;
    /// <summary>
    /// Counts _SwitchRedDot calls. The first call, made by _JudgeRedDot during setup, never asks
    /// the panel to recheck its dot.
    /// </summary>
    int count;
    /// <summary>
    /// Filled from AssetCard.resources by CheckDownLoaded. Both download and clear use it, so a
    /// size check must run first.
    /// </summary>
    private List<string> m_EntryList;



    public ARAssetsMenuPanel.AssetCard AssetCard
    {
        get { return m_AssetCard; }
        set
        {
            m_AssetCard = value;
        }
    }

    private void Start()
    {
        StartCoroutine(_WaitInit());
        // Removed in OnDestroy, so the event stops reaching destroyed cards.
        ARAssetsMenuPanel.Ins.OnShowAssetMenuPanelEvent += OnShowPanel;
    }

    private void OnShowPanel(bool isShow)
    {
        if (isShow)
        {
            StartCoroutine(CheckDownLoaded());
        }
    }

    private IEnumerator _WaitInit()
    {

        
        // Waiting until the end of the frame lets the panel set AssetCard, which every following
        // line reads.
        yield return new WaitForEndOfFrame();
        m_TitleText.text = m_AssetCard.title;
        m_PartText.text = m_AssetCard.part;
        StartCoroutine(CheckDownLoaded());
        // Entering AR marks the card seen before opening the AR panel with this title.
        m_AREnterBtn.onClick.AddListener(() =>
        {
            _SetRedDot();
            ARPartControl.Ins.OpenARPanel();
            ARPanel.Ins.PopAssetName = m_AssetCard.title;
        });
        StartCoroutine(_SetImage());
        _JudgeRedDot();
    }

    #region ---------------------下载逻辑-----------------------

    private void _DownBtnClick()
    {
        _SetRedDot();
        StartCoroutine(_DownAssets());
    }

    private async void _ClearBtnClick()
    {
        // The bool asks Addressables to release the clear operation on completion; once it is done
        // and at least 300 ms have passed, the size is checked again, so the card shows Ready.
        Task clearTask = Addressables.ClearDependencyCacheAsync(m_EntryList, true).Task;
        _ChangeStateUI(CardType.Deleting);
        await Task.WhenAll(clearTask, Task.Delay(300));
        StartCoroutine(CheckDownLoaded());
    }

    /// <summary>
    /// Marks the title seen. The hide that follows makes the panel recompute its own dot, except on
    /// the first call.
    /// </summary>
    private void _SetRedDot()
    {
        PlayerPrefs.SetString(m_AssetCard.title, "old");
        _JudgeRedDot();
    }
    private void _JudgeRedDot()
    {
        // Only the exact value "old" hides the dot. A missing key is stored as "new", so a card
        // stays new until it is entered, downloaded or found cached.
        if (PlayerPrefs.HasKey(m_AssetCard.title))
        {
            if(PlayerPrefs.GetString(m_AssetCard.title) == "old")
            {
                _SwitchRedDot(false);
            }
            else
            {
                _SwitchRedDot(true);
                Debug.Log($"{m_AssetCard.title}~~~~~~~~~~~~~~");
            }
        }
        else
        {       
            PlayerPrefs.SetString(m_AssetCard.title, "new");
            _SwitchRedDot(true);
            Debug.Log($"{m_AssetCard.title}-------------");
        }
    }

    private void _SwitchRedDot(bool isOpen)
    {
        count++;
        m_RedDotImage.enabled = isOpen;
        // The first call only sets the image; later hides re-run the panel's JudgeRedDot so the
        // menu dot clears once no card is flagged new.
        if (count > 1)
        {
            if (!isOpen)
            {
                ARAssetsMenuPanel.Ins.JudgeRedDot();
            }
        }
            
    }


    private void OnDestroy()
    {
        ARAssetsMenuPanel.Ins.OnShowAssetMenuPanelEvent -= OnShowPanel;
        if (m_DownHandle.IsValid())
            Addressables.Release(m_DownHandle);
        if (m_SizeHandle.IsValid())
            Addressables.Release(m_SizeHandle);
        // The card's picture stays loaded while the card shows it.
        if (m_SpriteHandle.IsValid())
            Addressables.Release(m_SpriteHandle);
    }

    private AsyncOperationHandle<Sprite> m_SpriteHandle;

    /// <summary>
    /// 设置图片
    /// </summary>
    /// <returns></returns>
    private IEnumerator _SetImage()
    {
        // Example: _id "map" looks for a picture keyed "map.png".
        string cardName = m_AssetCard._id + ".png";
        var loader = Addressables.LoadResourceLocationsAsync(cardName);
        yield return loader;
        // Checking locations first avoids loading a key that does not exist; with no match the
        // image keeps its default sprite.
        if (loader.Result.Count != 0)
        {
            m_SpriteHandle = Addressables.LoadAssetAsync<Sprite>(cardName);
            yield return m_SpriteHandle;
            if (m_SpriteHandle.Status == AsyncOperationStatus.Succeeded)
            {
                m_MainImage.overrideSprite = m_SpriteHandle.Result;
            }
        }
        Addressables.Release(loader);
        // The card fades in whether or not a picture was found.
        DG.Tweening.DOTweenModuleUI.DOFade(GetComponent<CanvasGroup>(), 1, 0.2f);
    }




    /// <summary>
    /// 检查下载
    /// </summary>
    /// <returns></returns>
    public IEnumerator CheckDownLoaded()
    {
        // A running download owns the progress UI, so a recheck during it is skipped.
        if (m_IsDownloading)
        {
            yield break;
        }
        yield return null;
        m_EntryList = m_AssetCard.resources;
        // Each check replaces the size handle, so the previous one is released first.
        if (m_SizeHandle.IsValid())
            Addressables.Release(m_SizeHandle);
        m_SizeHandle = Addressables.GetDownloadSizeAsync(m_EntryList);


        yield return m_SizeHandle;
        // A failed size query hides the download button and shows the progress image without
        // changing state.
        if (m_SizeHandle.Status == AsyncOperationStatus.Failed)
        {
            if (m_DownBtn != null)
            {
                m_DownBtn.gameObject.SetActive(false);
            }

            if (m_PercentImage != null)
            {
                m_PercentImage.gameObject.SetActive(true);
            }
        }
        else if (m_SizeHandle.Result > 0)
        {

            float size = m_SizeHandle.Result;
            if (m_DownInfoText != null)
            {

                // Example: 5242880 bytes / 1048576 gives "5.00 mb".
                m_DownInfoText.text = (size / 1048576).ToString("0.00") + " mb";
            }
            _ChangeStateUI(CardType.Ready);
        }
        else
        {

            // Zero bytes means all dependencies are cached, so the card counts as seen and offers
            // enter and clear.
            _SetRedDot();
            _ChangeStateUI(CardType.Downed_Delete);
        }
    }

    
    private IEnumerator _DownAssets()
    {
        yield return null;
        // Reads the result of the last size check. With a zero size nothing starts and the button
        // is only hidden.
        if (m_SizeHandle.Result > 0)
        {
            // Union merges the dependencies of every key in the list into one download.
            m_DownHandle = Addressables.DownloadDependenciesAsync(m_EntryList, Addressables.MergeMode.Union);
            m_IsDownloading = true;
            _ChangeStateUI(CardType.Downing);
            m_DownHandle.Completed += obj =>
            {
                m_IsDownloading = false;
                // A failed download (e.g. the network drops) shows the card again from a new size check.
                if (obj.Status == AsyncOperationStatus.Succeeded)
                    _ChangeStateUI(CardType.Downed_Delete);
                else
                    StartCoroutine(CheckDownLoaded());
                if (m_DownHandle.IsValid())
                    Addressables.Release(m_DownHandle);
                if (m_SizeHandle.IsValid())
                    Addressables.Release(m_SizeHandle);
                if (obj.Status == AsyncOperationStatus.Succeeded)
                    EventCenter.Broadcast<string>(EventsType.ARAssetDownedFinishEvent, AssetCard._id);
            };
        }
        m_DownBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Kept from CheckDownLoaded to _DownAssets. It is released when a download completes, on the
    /// next check, or in OnDestroy.
    /// </summary>
    private AsyncOperationHandle<long> m_SizeHandle;
    private AsyncOperationHandle m_DownHandle;

    private bool m_IsDownloading;

    private void Update()
    {
        if (m_IsDownloading)
        {
            // Example: Percent 0.25 gives a fill of 0.75 and "25.0 %", so the image empties as the
            // download proceeds.
            m_PercentImage.fillAmount = 1 - m_DownHandle.GetDownloadStatus().Percent;
            m_DownInfoText.text = (m_DownHandle.GetDownloadStatus().Percent * 100).ToString("F1") + " %";
        }

    }


    private enum CardType
    {
        Ready,Downing,Downed_Delete,Deleting
    }

    [SerializeField] private Sprite m_DownSp;
    [SerializeField] private Sprite m_ClearSP;

    /// <summary>
    /// Ready and Downed_Delete clear the button's listeners before adding one, so it has exactly
    /// one handler, download or clear.
    /// </summary>
    private void _ChangeStateUI(CardType type)
    {
        switch (type)
        {
            case CardType.Ready:
                m_DownBtn.gameObject.SetActive(true);
                m_DownBtn.GetComponent<Image>().sprite =m_DownSp;
                m_DownBtn.onClick.RemoveAllListeners();
                m_DownBtn.onClick.AddListener(() => 
                {
                    _DownBtnClick();
                });
                m_DownInfoText.gameObject.SetActive(true);
                m_PercentImage.gameObject.SetActive(true);
                m_PercentImage.fillAmount = 1f;
                m_AREnterBtn.gameObject.SetActive(false);
                break;
            case CardType.Downing:
                m_DownBtn.onClick.RemoveAllListeners();
                m_DownBtn.gameObject.SetActive(false);
                m_AREnterBtn.gameObject.SetActive(false);
                break;
        
                case CardType.Downed_Delete:
                m_DownBtn.gameObject.SetActive(true);
                m_DownBtn.GetComponent<Image>().sprite = m_ClearSP;
                m_DownBtn.onClick.RemoveAllListeners();
                m_DownBtn.onClick.AddListener(() =>
                {
                    _ClearBtnClick();
                });
                m_DownInfoText.gameObject.SetActive(false);
                m_PercentImage.gameObject.SetActive(false);
                m_AREnterBtn.gameObject.SetActive(true);
                break;

            case CardType.Deleting:
                m_DownBtn.gameObject.SetActive(false);
                m_AREnterBtn.gameObject.SetActive(false);
                m_PercentImage.gameObject.SetActive(true);
                // The fill runs from 0 to 1 in 0.3 s, matching the 300 ms minimum wait in
                // _ClearBtnClick.
                m_PercentImage.fillAmount = 0;
                m_PercentImage.DOPause();
                m_PercentImage.DOFillAmount(1, 0.3f);
                break;
        }
    }
    #endregion



}
