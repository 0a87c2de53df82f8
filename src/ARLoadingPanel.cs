/*
 * Shows or hides a loading overlay in step with image-target events from ARAssetImageTargeManager,
 * fading a CanvasGroup and scaling a loading image with DOTween. Two flags gate it. Once an object
 * has been instantiated, recognizing or losing an image no longer touches the overlay. While an
 * image is recognized, outside ShowPanel calls are ignored. Start opens the overlay before
 * subscribing, and OnDestroy removes the same four handlers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ARLoadingPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach this panel from their own Start.
    /// </summary>
    public static ARLoadingPanel Ins;

    float m_Duration = 0.2f;

    /// <summary>
    /// True from an instantiation event until the matching destroy event.
    /// </summary>
    bool m_IsHasIns;
    bool m_IsRecognition;

    [SerializeField]
    private GameObject m_LoadingImage;

    CanvasGroup m_CanvasGroup;

    ARCameraSetting m_ARCameraSetting;
    private void Awake()
    {
        Ins = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        _OpenLoading(true);

        ARAssetImageTargeManager.Ins.OnInstanceObjEvent += OnInstanceObjEvent;
        ARAssetImageTargeManager.Ins.OnRecognitionImageEvent += OnRecognitionImage;
        ARAssetImageTargeManager.Ins.OnLostImageEvent += OnLostImage;
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent += OnDestroyObj;

    }

    private void OnDestroy()
    {
        ARAssetImageTargeManager.Ins.OnInstanceObjEvent -= OnInstanceObjEvent;
        ARAssetImageTargeManager.Ins.OnRecognitionImageEvent -= OnRecognitionImage;
        ARAssetImageTargeManager.Ins.OnLostImageEvent -= OnLostImage;
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent -= OnDestroyObj;
    }

    private void OnDestroyObj(AREnterPointEvent obj)
    {
        m_IsHasIns = false;
    }

    private void OnLostImage(easyar.ImageTargetController obj)
    {
        if(!m_IsHasIns)
        {
            // Losing the image with nothing placed brings the overlay back.
            _OpenLoading(true);
        }
        m_IsRecognition = false;

    }

    private void OnRecognitionImage(easyar.ImageTargetController obj)
    {
        if (!m_IsHasIns)
        {
            _OpenLoading(false);
        }
        m_IsRecognition = true;
    }

    private void OnInstanceObjEvent(AREnterPointEvent pointEvent)
    {
        m_IsHasIns = true;

        _OpenLoading(false);
    }

    public void ShowPanel(bool isOpen)
    {
        if(!m_IsRecognition)
        {
            _OpenLoading(isOpen);
        }
    }

    /// <summary>
    /// Input blocking switches at once while the visuals animate over m_Duration, so a closing
    /// overlay stops catching clicks before it has faded.
    /// </summary>
    void _OpenLoading(bool isOpen)
    {
        if(m_CanvasGroup == null)
        {
            m_CanvasGroup = GetComponent<CanvasGroup>();
        }

        m_CanvasGroup.interactable = isOpen;
        m_CanvasGroup.blocksRaycasts = isOpen;

        if (m_LoadingImage != null)
        {
            // Pauses tweens still running on the image transform, so an open and a close in quick
            // succession do not fight over its scale.
            m_LoadingImage.transform.DOPause();
            if (isOpen)
            {
                m_CanvasGroup.DOFade(1f, m_Duration);
                m_LoadingImage.transform.DOScale(Vector3.one, m_Duration).SetEase(Ease.OutBack);
                PlayLoadingImageAnim(true);
            }
            else
            {
                // Closing runs in two steps: the image shrinks with InBack, and only when that
                // finishes does the canvas fade to 0.
                m_LoadingImage.transform.DOScale(Vector3.zero, m_Duration).SetEase(Ease.InBack).OnComplete(() =>
                {
                    m_CanvasGroup.DOFade(0, m_Duration);
                });

                PlayLoadingImageAnim(false);
            }
        }
    }

    public void PlayLoadingImageAnim(bool isPlay)
    {
        // Needs a LoadingEvent component on the loading image and a non-null m_LoadingImage; the
        // component is switched on or off with the flag.
        m_LoadingImage.GetComponent<LoadingEvent>().enabled = isPlay;
    }

    /// <summary>
    /// Caches the ARCameraSetting found in the scene on first use and turns focus on. It then spins
    /// the given image half a turn about z over one second, so a z of 90 targets 270.
    /// </summary>
    public void SetCameraFocusAnim(Transform image)
    {
        if(m_ARCameraSetting == null)
        {
            m_ARCameraSetting=FindObjectOfType<ARCameraSetting>();
        }
        m_ARCameraSetting.SetFocus(true);
        float z = image.transform.localEulerAngles.z + 180;
        image.transform.DOPause();
        image.transform.DOLocalRotate(new Vector3(0, 0, z),1f).SetEase(Ease.OutBack);
    }
}
