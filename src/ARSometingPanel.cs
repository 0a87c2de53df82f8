/*
 * Panel that is visible while an instantiated asset exists and that switches between AR and 3D
 * viewing. Instantiate and destroy events from ARAssetImageTargeManager show and hide it, and a
 * destroy also stops the voice. SwitchARModel plays the TransferControl effect. At the effect's
 * halfway point it changes the skybox, shows or hides the asset plane and invokes ARModeEvent or
 * _3DModeEvent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ARSometingPanel : MonoBehaviour
{
    public static ARSometingPanel Ins;

    [SerializeField]
    private Toggle m_ARModeToggle;
    bool isExpanded;
    public UnityEvent DestroyObjEvent;
    private Text m_ARModelText;
    public UnityEvent ARModeEvent;
    public UnityEvent _3DModeEvent;

    float m_Duration = 0.3f;

    /// <summary>
    /// Starts true, so a first request for AR mode returns without doing anything.
    /// </summary>
    bool m_CurrentIsARModel = true;
    bool m_IsPlayTransfer = true;

    private void Awake()
    {
        Ins = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Starts invisible; ShowPanel also relies on this CanvasGroup being present.
        GetComponent<CanvasGroup>().alpha = 0;
        ARAssetImageTargeManager.Ins.OnInstanceObjEvent += OnInstanceObjEvent;
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent += OnDestroyObj;
    }

    private void OnDestroyObj(AREnterPointEvent obj)
    {
        ShowPanel(false);
        AssetsVoicePanel.Ins.PlayVoice("","",null);
    }

    private void OnInstanceObjEvent(AREnterPointEvent pointEvent)
    {
        ShowPanel(true);
    }

    public void ShowPanel(bool isShow)
    {
        GetComponent<CanvasGroup>().DOFade(isShow?1:0, m_Duration);
        GetComponent<CanvasGroup>().interactable = isShow;
        GetComponent<CanvasGroup>().blocksRaycasts = isShow;

        // Hiding resets the mode toggle to on.
        if (!isShow)
        {
            m_ARModeToggle.isOn = true;
        }
    }

    private void OnDestroy()
    {
        ARAssetImageTargeManager.Ins.OnInstanceObjEvent -= OnInstanceObjEvent;
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent -= OnDestroyObj;
    }

    public void ExpandedBtnClicked()
    {
        isExpanded = !isExpanded;
    }

    public void DestroyAssetObj()
    {
        ShowPanel(false);

    }

    public void SwitchARModel(bool isARModel)
    {
        // Repeated requests for the current mode are ignored.
        if(isARModel==m_CurrentIsARModel)
        {
            return;
        }
        m_CurrentIsARModel = isARModel;

        // Flips isExpanded once per real mode change.
        ExpandedBtnClicked();

        if (m_IsPlayTransfer)
        {
            // The scene changes wait for the effect's halfway callback, so they happen midway
            // through the effect rather than when it starts.
            TransferControl.Ins.OpenEffect().OnLoadedHalf(delegate
            {
                ARAssetImageTargeManager.Ins.ChangeSkybox(isARModel);
                AssetSceneControl.Ins.ShowPlane(!isARModel);
                if (isARModel) 
                {
                    if(ARModeEvent!=null)
                    {
                        ARModeEvent.Invoke();
                    }
                }
                else
                {
                    if (_3DModeEvent != null)
                    {
                        _3DModeEvent.Invoke();
                    }
                }
            });
        }
        else
        {
            // In this branch the plane and skybox change at once, and neither mode event is
            // invoked.
            AssetSceneControl.Ins.ShowPlane(!isARModel);
            ARAssetImageTargeManager.Ins.ChangeSkybox(isARModel);
        }
        m_IsPlayTransfer = true;
    }
}
