/*
 * Owns the AR side of the scene. SwitchARPart, called from ARPanel after its mask fade, shows or
 * hides the image-target container, enables or disables the AR camera, sets the orientation and
 * raises OnOpenARPart. It also turns the learn camera off and on again when an object is
 * instantiated, and does the same to the AR camera when one is destroyed.
 */
using System;
using UnityEngine;

public class ARPartControl : MonoBehaviour
{
    public static ARPartControl Ins;
    [SerializeField]
    private Transform m_ImageTargetAssetsContainer;

    GameObject m_CurrentImageTargetAssets;


    [SerializeField]
    private Camera m_LearnCamera;
    [SerializeField]
    private Camera m_ARCamera;


    private void Awake()
    {
        Ins = this;           
    }
    // Start is called before the first frame update
    void Start()
    {
        ARAssetImageTargeManager.Ins.OnInstanceObjEvent += OnInstanceObj;
        ARAssetImageTargeManager.Ins.OnDestroyObjEvent += OnDestroyObj;
    }

    private void OnDestroyObj(AREnterPointEvent obj)
    {
        m_ARCamera.enabled = false;
        m_ARCamera.enabled = true;
    }

    private void OnInstanceObj(AREnterPointEvent pointEvent)
    {
        m_LearnCamera.enabled = false;
        m_LearnCamera.enabled = true;
    }

    /// <summary>
    /// Goes through ARPanel, so the activation check runs before the AR part opens.
    /// </summary>
    public void OpenARPanel()
    {
        ARPanel.Ins.SwitchARPanel(true);
    }

    public event Action<bool> OnOpenARPart;

    public void SwitchARPart(bool isOpen)
    {

        m_ImageTargetAssetsContainer.gameObject.SetActive(isOpen);

        // After the container: closing it drops the model, whose destroy event turns the AR camera back on.
        m_ARCamera.enabled = isOpen;
        // Open gives landscape-left, closed gives portrait.
        Screen.orientation = isOpen ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;

        if (OnOpenARPart != null)
        {
            OnOpenARPart(isOpen);
        }
    }
}
