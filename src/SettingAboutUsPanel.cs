using UnityEngine;
using UnityEngine.UI;

public class SettingAboutUsPanel : MonoBehaviour
{
    [SerializeField] private Text m_VersionText;
    // Start is called before the first frame update
    void Start()
    {
        // Shows the player version, for example "Ver 1.0.0".
        m_VersionText.text = "Ver " + Application.version;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
