/*
 * Back button with a priority order. A placed asset is removed first; failing that, an open image
 * page container is closed; failing that, the quit panel is shown. Whether an asset is placed is
 * tracked from the instantiate and destroy events of ARAssetImageTargeManager.
 */
using UnityEngine;

public class ARPartBackEvent : MonoBehaviour
{
    bool m_IsHasAsset;
    [SerializeField]
    private GameObject m_QuitARPartPanel;
    // Start is called before the first frame update
    void Start()
    {
        ARAssetImageTargeManager.Ins.OnInstanceObjEvent += OnInsObj; 
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent += OnDestroyObj;

        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        if(m_IsHasAsset)
        {
            _DestroyAssetObj();
            return;
        }

        if (ARAssetImageTargeManager.Ins.CurrentImagePageConainer != null)
        {
            ARAssetImageTargeManager.Ins.DestroyImagePageContainer();
            return;
        }

        _ShowQuitARPartPanel(m_QuitARPartPanel);
    }

    private void OnDestroyObj(AREnterPointEvent obj)
    {
        m_IsHasAsset = false;
    }

    private void OnInsObj(AREnterPointEvent obj)
    {
        m_IsHasAsset = true;
    }

    void _ShowQuitARPartPanel(GameObject obj)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// Removes the asset, hides its panel and returns to AR mode. It then asks for the loading
    /// overlay, which ARLoadingPanel ignores while an image is still recognized.
    /// </summary>
    void _DestroyAssetObj()
    {
        ARAssetImageTargeManager.Ins.ResetDestroyInsObj();
        ARSometingPanel.Ins.ShowPanel(false);

        ARAssetImageTargeManager.Ins.SwitchARModel(true);
        ARLoadingPanel.Ins.ShowPanel(true);
    }
}
