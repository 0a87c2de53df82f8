/*
 * Runs an external login through the player identity core and shows the resulting user on screen.
 * Start clears all PlayerPrefs and takes the current identity manager. The login button uses the
 * first login provider, OnComPlete then shows the user's id, name and photo, and Logout signs out
 * and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.PlayerIdentity;
using UnityEngine.UI;

public class GetWeChatId : MonoBehaviour
{
    private IPlayerIdentityCore m_PlayerIdentityCore;
    [SerializeField] private Text m_Text;
    [SerializeField] private Image m_IconImg;
    [SerializeField] private InputField m_IF;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.DeleteAll();
        m_PlayerIdentityCore = PlayerIdentityManager.Current;
    }
    public void OnWeChatBtnClicked()
    {
        var openIdPlayerIdentityLoginSubsystem = m_PlayerIdentityCore.loginProviders[0];
        string loginid = openIdPlayerIdentityLoginSubsystem.SubsystemDescriptor.loginProviderID;
        m_PlayerIdentityCore.ExternalLogin(loginid);
    }
    public void OnComPlete()
    {
        var userInfo = m_PlayerIdentityCore.userInfo;
        m_Text.text = userInfo.userId + "\n" + userInfo.displayName + "\n" + userInfo.photoUrl;

        m_IconImg.GetComponent<LoadNetworkImage>().LoadNetImage(m_PlayerIdentityCore.userInfo.photoUrl);


        // Joins the access token and the user id with five pipe characters.
        m_IF.text = m_PlayerIdentityCore.accessToken + "|||||" + m_PlayerIdentityCore.userInfo.userId;
    }
    public void Logout()
    {
        m_PlayerIdentityCore.Logout();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
