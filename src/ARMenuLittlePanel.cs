/*
 * After a 1.5 second delay, handles an asset name left in ARPanel.PopAssetName. It asks the
 * PageMenuPanle on this object which page holds the asset. When no page comes back it switches the
 * toggle on, and otherwise it shows the page in ARPartPopPanel. It then clears the name so it is
 * handled once. ShowPanel animates the panel width between 0 and 1800.
 */
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
public class ARMenuLittlePanel : MonoBehaviour
{
    public static ARMenuLittlePanel Ins;

    float m_Duration = 0.3f;

    [SerializeField]
    private RectTransform m_RectTrans;

    PageMenuPanle m_PageMenuPanel;

    [SerializeField]
    private UnityEngine.UI.Toggle m_Toggle;

    private void Awake()
    {
        Ins = this;
    }

    private void Start()
    {
        Init();
    }

    private async void Init()
    {
        await Task.Delay(1500);

        if (ARPanel.Ins.PopAssetName.Length > 0)
        {
            string page = await GetPage(ARPanel.Ins.PopAssetName);
            if (page.Length == 0)
            {
                _SwitchToggle(true);
            }
            else
            {
                ARPartPopPanel.Ins.SetInfo($"查看 <size=150><b>{ARPanel.Ins.PopAssetName}</b></size> 需要扫描第 <size=150><b>{page}</b></size> 页");
            }

            ARPanel.Ins.PopAssetName = "";
        }
    }

    private void _SwitchToggle(bool isShow)
    {
        m_Toggle.isOn = isShow;
    }

    public void ShowPanel(bool isShow)
    {
        // Only the width changes and the height is kept, with OutBack on open and InBack on close.
        m_RectTrans.DOSizeDelta(new Vector2(isShow ?1800:0, m_RectTrans.sizeDelta.y), m_Duration).SetEase(isShow ? Ease.OutBack : Ease.InBack);

        GetComponent<PageMenuPanle>().OnShowMenuPanel();
    }

    /// <summary>
    /// Caches the PageMenuPanle from this object on first call.
    /// </summary>
    public async Task<string> GetPage(string assetName)
    {
        if (m_PageMenuPanel == null)
        {
            m_PageMenuPanel = GetComponent<PageMenuPanle>();
        }
        return await m_PageMenuPanel.GetCurrentPage(assetName);
    }
}
