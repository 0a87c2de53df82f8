/*
 * Shows a launch splash: the earth image brightens from black to white over m_Duration seconds,
 * and one second after that the panel's CanvasGroup fades out over one second before the object
 * destroys itself. Input is blocked while the splash is up and released when the fade-out starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LauncherManager : MonoBehaviour
{
    [SerializeField]
    Image m_LaunchImage;
    [SerializeField]
    Image m_EarthImage;
    [SerializeField]
    Text m_VersionText;
    float m_Duration = 2f;

    private void Awake()
    {
        m_EarthImage.color = Color.black;
        GetComponent<CanvasGroup>().alpha = 1;
        GetComponent<CanvasGroup>().interactable = true;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        m_EarthImage.DOColor(Color.white, m_Duration).SetEase(Ease.Linear);
        // Invoke finds the method by its name string, so renaming m_SwitchHomePanel silently stops
        // the switch; with the default 2 s it fires at 3 s.
        Invoke("m_SwitchHomePanel", m_Duration + 1f);
    }

    void Start()
    {
        Application.targetFrameRate = 45;
        m_VersionText.text = "Version " + Application.version;
    }

    void m_SwitchHomePanel()
    {
        GetComponent<CanvasGroup>().DOFade(0, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            Destroy(gameObject);
        }); GetComponent<CanvasGroup>().interactable = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
}
