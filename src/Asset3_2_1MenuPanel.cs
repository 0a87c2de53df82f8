/*
 * Menu panel for the Asset3_2_1 voice texts that connects three toggles to three arrow objects and
 * shows each object while its toggle is on. The yadai toggle also drives an outline flash on a
 * child of its object. That OutLineAnim is looked up on first use and then reused.
 */
using Framework;
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Lean.Touch;

public class Asset3_2_1MenuPanel : AssetVoiceManager
{
    private GameObject m_CurrentObj;
    [System.Serializable]
    public struct EarthArrowObjs
    {
        public GameObject fengdaiObj;
        public GameObject yadaiObj;
        public GameObject yangliuObj;
    }
    [System.Serializable]
    public struct TogglePanels
    {
        public Toggle fengdaiToggle;
        public Toggle yadaiToggle;
        public Toggle yangliuToggle;
    }
    [SerializeField]
    private TogglePanels m_TogglePanels;
    [SerializeField]
    private EarthArrowObjs m_EarthArrowObjs;
    private OutLineAnim m_YaDaiOutLineAnim;

    public override void Start()
    {
        base.Start();
        m_TogglePanels.yadaiToggle.onValueChanged.AddListener((isOn) =>
        {
            SwitchToggleObjs(isOn, m_EarthArrowObjs.yadaiObj);
            // The flash follows the toggle state, so turning the toggle off passes false and stops
            // the flash.
            _FlashOutline(isOn);
        });
        m_TogglePanels.fengdaiToggle.onValueChanged.AddListener((isOn) =>
        {
            SwitchToggleObjs(isOn, m_EarthArrowObjs.fengdaiObj);
        });
        m_TogglePanels.yangliuToggle.onValueChanged.AddListener((isOn) =>
        {
            SwitchToggleObjs(isOn, m_EarthArrowObjs.yangliuObj);
        });
    }
    public void SwitchToggleObjs(bool isSelect, GameObject arrowObj)
    {
        arrowObj.SetActive(isSelect);
    }
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset3_2_1, key);
    }
    private void _FlashOutline(bool isFlash)
    {
        if (m_YaDaiOutLineAnim == null)
        {
            // Searches the yadai object and its children once; later calls reuse the cached
            // component.
            m_YaDaiOutLineAnim = m_EarthArrowObjs.yadaiObj.GetComponentInChildren<OutLineAnim>();
        }
        m_YaDaiOutLineAnim.PlayFlashAnim(isFlash);
    }
}
