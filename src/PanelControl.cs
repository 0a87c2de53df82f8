/*
 * Switches between the login and home CanvasGroups by hiding the current one and showing the given
 * one. It also hides its own CanvasGroup while the AR panel reports that it is open. Awake makes
 * the login panel current, so the first SwitchPanel hides it. Start subscribes to ARPanel's event
 * and OnDestroy unsubscribes, so ARPanel.Ins must be set at both times.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelControl : MonoBehaviour
{
    [System.Serializable]
    public class MainPanel
    {
        public CanvasGroup LoginPanel;
        public CanvasGroup HomePanel;
    }
    public MainPanel MainPanelContainer = new MainPanel();
    public static PanelControl Ins;
    private CanvasGroup m_CurrentPanel;

    private void Awake()
    {
        Ins = this;
        m_CurrentPanel = MainPanelContainer.LoginPanel;
    }
    private void Start()
    {
        ARPanel.Ins.SwitchARPanleEvent += SwitchARPanel;
    }

    private void SwitchARPanel(bool isOpenAR)
    {
        // isOpenAR true gives alpha 0 and blocks no input; false restores full visibility and
        // input.
        GetComponent<CanvasGroup>().alpha = isOpenAR ? 0 : 1;
        GetComponent<CanvasGroup>().interactable = !isOpenAR;
        GetComponent<CanvasGroup>().blocksRaycasts = !isOpenAR;
    }

    private void OnDestroy()
    {
        ARPanel.Ins.SwitchARPanleEvent -= SwitchARPanel;
    }
    /// <summary>
    /// 切换 Panle
    /// </summary>
    /// <param name="mainPanel"></param>
    public void SwitchPanel(CanvasGroup mainPanel)
    {
        m_CurrentPanel.alpha = 0;
        m_CurrentPanel.interactable = false;
        m_CurrentPanel.blocksRaycasts = false;

        mainPanel.alpha = 1;
        mainPanel.interactable = true;
        mainPanel.blocksRaycasts = true;

        m_CurrentPanel = mainPanel;
    }
}
