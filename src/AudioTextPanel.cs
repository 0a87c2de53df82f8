/*
 * Shows one entry of voice text: a title, a collapsible TextMeshPro body and an optional voice
 * control. Visibility uses a CanvasGroup fade that also switches input on or off. Play fills the
 * panel from an AudioTextAssetEvent, plays the matching clip when one is found, then forces the
 * title layout to rebuild. Stop silences the panel and hides it.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AudioTextPanel : MonoBehaviour
{
    [SerializeField] Toggle m_ExpanedToggle;
    [SerializeField] RectTransform m_InfoTrans;
    [SerializeField] Text m_TitleText;
    [SerializeField] TMPro.TextMeshProUGUI m_InfoTMP;
    [Header("语音控制panel")]
    [SerializeField] GameObject m_AudioPanel;
    [SerializeField] Toggle m_AudioToggle;
    [SerializeField] AudioSource m_AudioSource;
    
    CanvasGroup m_CanvasGroup;
    /// <summary>
    /// Shared length in seconds for the fade, arrow-rotation and height tweens.
    /// </summary>
    float m_Duration = 0.3f;

    void Start()
    {
        if (m_CanvasGroup == null)
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }
        // Starts fully transparent; only _ShowPanel fades it in.
        m_CanvasGroup.alpha = 0;
        //初始化语音UI
        m_ExpanedToggle.onValueChanged.AddListener((bool isOn) =>
        {
            //旋转
            m_ExpanedToggle.targetGraphic.transform.DOLocalRotate(new Vector3(0, 0, isOn ? -90 : -180), m_Duration);
            //显示
            m_InfoTrans.DOSizeDelta(new Vector2(m_InfoTrans.sizeDelta.x, isOn ? 1800f : 0f), m_Duration);
        });
        // The audio toggle's graphic is hidden while the toggle is on and shown while it is off.
        m_AudioToggle.onValueChanged.AddListener((bool isOn) => 
        {
            m_AudioToggle.targetGraphic.enabled = isOn ? false : true;
        });
    }

    void _ShowPanel(bool isShow, bool isShowVoicePanel = true)
    {
        // The lookup is repeated here because Play can reach a freshly instantiated panel before
        // its Start has run.
        if (m_CanvasGroup == null)
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }
        m_AudioPanel.gameObject.SetActive(isShowVoicePanel);
        m_CanvasGroup.DOFade(isShow ? 1 : 0, m_Duration);
        // Input follows visibility so a faded-out panel does not catch clicks.
        m_CanvasGroup.interactable = isShow;
        m_CanvasGroup.blocksRaycasts = isShow;
    }

    public void Stop()
    {
        m_AudioSource.Stop();
        m_AudioSource.clip = null;
        // The voice panel is also hidden, so the next Play decides again whether to show it.
        _ShowPanel(false, false);
    }

    public void Play(AudioTextAssetEvent asset,string trigger, string title="")
    {
        if (asset.FontAsset != null)
        {
            m_InfoTMP.font = asset.FontAsset;
        }
        // The trigger acts as the default title, replaced by a non-empty title.
        m_TitleText.text = trigger;
        if (title.Length != 0)
        {
            m_TitleText.text = title;
        }
        // Eight leading spaces act as a first-line indent; a null text leaves only the spaces.
        m_InfoTMP.text = "        " + asset.GetText(trigger);

        var audioClip = asset.GetAudioClip(trigger);
        if (audioClip != null)
        {
            m_AudioSource.clip = audioClip;
            m_AudioSource.Play();
        }
        // The voice controls are shown only when a clip matched the trigger.
        _ShowPanel(true, audioClip!=null);
        StartCoroutine(waitEnable());
    }

    /// <summary>
    /// Disabling the layout group and enabling it again after the frame ends makes it lay out the
    /// new title text.
    /// </summary>
    IEnumerator waitEnable()
    {
        m_TitleText.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
        yield return new WaitForEndOfFrame();
        m_TitleText.GetComponentInParent<HorizontalLayoutGroup>().enabled = true;
    }

    public void ResetAnim(Transform trans)
    {
        m_AudioSource.Play();
        trans.localEulerAngles = Vector3.zero;
        // The rotation was just zeroed, so zAngle is always 90 and the tween always goes from 0 to
        // 90 degrees.
        var zAngle = trans.localEulerAngles.z + 90;
        trans.DOLocalRotate(new Vector3(0, 0, zAngle), m_Duration).SetEase(Ease.OutBack);
        
    }
}
