/*
 * Shows the menu of downloadable AR assets as cards. Opening it loads the card list from
 * ARAssetManager's cached configuration and fades the CanvasGroup in. On the first successful open
 * it also creates one card prefab per entry, 200 ms apart. OnShowAssetMenuPanelEvent tells the
 * cards to recheck their download state. JudgeRedDot lights the menu's red dot from the
 * "new"/"old" PlayerPrefs flags that cards also write under each title.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ARAssetsMenuPanel : MonoBehaviour
{
    public static ARAssetsMenuPanel Ins;
    /// <summary>
    /// Cards are built once per panel lifetime; closing and reopening reuses them.
    /// </summary>
    private bool m_IsInstanced;

    /// <summary>
    /// resources holds the Addressables key the card downloads. page, pic and isDown are not set by
    /// the constructor.
    /// </summary>
    public class AssetCard
    {
        public string _id;
        public string title;
        public string part;
        public string page;
        public string pic;
        public List<string> resources;
        public string isDown;

        public AssetCard(string id,string ttitle,string tpart,List<string> tresources)
        {
            _id = id;
            title = ttitle;
            part = tpart;
            resources = tresources;
        }
    }

    private List<AssetCard> m_CardList;

    public List<AssetCard> AssetCardsList
    {
        get { return m_CardList; }
    }

    bool isLoaded = false;
    /// <summary>
    /// 加载列表
    /// </summary>
    /// <returns>是否获取到资源列表 </returns> 
    public  async Task<bool> GetCardList()
    {
        // Once a non-empty list has loaded it is kept, and later calls return true without
        // reloading.
        if (!isLoaded)
        {
            if (m_CardList != null)
                m_CardList.Clear();
            m_CardList = await GetAssetCard();
        }
        
        // An empty table leaves isLoaded false, so the next open tries the load again.
        if (m_CardList.Count!=0)
        {
            isLoaded = true;
            
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The manager is created on first use by JudgeRedDot or GetAssetCard, so both read the same
    /// cached AssetConfigItem task.
    /// </summary>
    [SerializeField]
    Image m_RedDotImage;ARAssetManager m_ARAssetManager;

    public async void JudgeRedDot()
    {
        if (m_ARAssetManager == null)
        {
            m_ARAssetManager = new ARAssetManager();
        }
        // The dot is hidden first and only switched on inside the loop, so it ends visible when
        // any item is still flagged new.
        _SwitchRedDot(false);
        float currentVersion = float.Parse(Application.version, System.Globalization.CultureInfo.InvariantCulture);
        foreach (var item in await m_ARAssetManager.AssetConfigItem)
        {
            foreach (var item1 in item.info)
            {
                // Example: with app version 1.2, an item of version 1.1 is marked old. An item of
                // version 1.2 is flagged new the first time and keeps the dot lit until a card
                // stores "old".
                if (item1.version < currentVersion)
                {
                    PlayerPrefs.SetString($"{item1.titleName}", $"old");
                }
                else if (!PlayerPrefs.HasKey($"{item1.titleName}"))
                {
                    PlayerPrefs.SetString($"{item1.titleName}", $"new");
                    _SwitchRedDot(true);
                }else if (PlayerPrefs.GetString($"{item1.titleName}").Contains("new"))
                {
                    _SwitchRedDot(true);
                }
            }
        }
        Debug.Log("检查完毕---------------");

    }
    private void _SwitchRedDot(bool isOpen)
    {
        m_RedDotImage.enabled = isOpen;
    }


    private async Task<List<AssetCard>> GetAssetCard()
    {
        if(m_ARAssetManager == null)
        {
            m_ARAssetManager = new ARAssetManager();
        }
        List<ARAssetManager.AssetConfigurationItem> arAssetConfigurationItems =
            await m_ARAssetManager.AssetConfigItem;
        List<AssetCard> assetCards = new List<AssetCard>();
        foreach(ARAssetManager.AssetConfigurationItem configItem in arAssetConfigurationItems)
        {
            foreach(ARAssetManager.InfoItem infoItem in configItem.info)
            {
                // The card id and its only resource key are both the row's loadName; part is the
                // chapter label.
                assetCards.Add(new AssetCard(infoItem.loadName, infoItem.titleName, infoItem.chapter,new List<string>() { infoItem.loadName}));
            }
        }
        
        return assetCards;
    }

    [SerializeField] private Transform m_AssetsMenuContainer;

    [SerializeField] private GameObject m_AssetTextPrefab;

    private bool m_IsARAssetsMenuPanelShow;

    /// <summary>
    /// Raised with the open flag on button clicks, and with true when the AR view is left.
    /// </summary>
    public event System.Action<bool> OnShowAssetMenuPanelEvent;

    private async void _ShowARAssetsMenuPanel(bool isShow)
    {
        float time = 0.3f;
        // Input state changes before the await, while alpha only changes once the list is known.
        GetComponent<CanvasGroup>().interactable = isShow;
        GetComponent<CanvasGroup>().blocksRaycasts = isShow;
        if (isShow)
        {
            if(! await GetCardList())
            {
                // An empty list leaves the panel hidden, so it takes no clicks either.
                GetComponent<CanvasGroup>().interactable = false;
                GetComponent<CanvasGroup>().blocksRaycasts = false;
                return;
            }
            GetComponent<CanvasGroup>().DOFade(1, time);
            
            if (!m_IsInstanced)
            {
                // Flagged before the loop, so an open that arrives during the delays finds it set
                // and does not create a second set of cards.
                m_IsInstanced = true;
                foreach(AssetCard assetItem in m_CardList)
                {
                    // m_IsQuit is set in OnDestroy and ends the staggered creation once the panel
                    // is gone.
                    if (m_IsQuit)
                        break;
                    var item = Instantiate(m_AssetTextPrefab, m_AssetsMenuContainer);
                    item.GetComponent<ARCardEvent>().AssetCard = assetItem;
                    await Task.Delay(200);
                }
            }
        }
        else
        {
            // Closing only fades the panel out; the cards stay in the container.
            GetComponent<CanvasGroup>().DOFade(0, time);
        }
    }
    

    private void Awake()
    {Ins = this;
    }

    /// <summary>
    /// Starts hidden and non-interactive. ARPanel.Ins and WechatPanel.Ins must be assigned before
    /// this runs.
    /// </summary>
    void Start()
    {
        GetComponent<CanvasGroup>().alpha = 0;
        GetComponent<CanvasGroup>().interactable = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        ARPanel.Ins.SwitchARPanleEvent += OnSwitchARPaneled;
        WechatPanel.Ins.OnLoginSuccessEvent.AddListener(JudgeRedDot);
    }
    private void OnDestroy()
    {
        ARPanel.Ins.SwitchARPanleEvent -= OnSwitchARPaneled;
        m_IsQuit = true;
    }

    /// <summary>
    /// Leaving AR raises the event with true so cards recheck downloads, without opening the panel
    /// itself.
    /// </summary>
    private void OnSwitchARPaneled(bool isAR)
    {
        if(isAR == false)
        {
            if(OnShowAssetMenuPanelEvent!=null)
            OnShowAssetMenuPanelEvent(true);
        }
        
    }

    

    private bool m_IsQuit;


    #region UITriggerEvent
    public void ARAssetMenuBtnClicked(bool isOpen)
    {

        _ShowARAssetsMenuPanel(isOpen);
        if(OnShowAssetMenuPanelEvent!=null)
        OnShowAssetMenuPanelEvent(isOpen);
    }

    #endregion

}
