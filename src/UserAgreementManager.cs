/*
 * Hides this object's Canvas at Start and opens the user agreement or privacy policy page in the
 * external browser, appending the document title after "?#".
 */
using UnityEngine;
using UnityEngine.UI;

public class UserAgreementManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        _ShowPanel(false);
    }

    private void _ShowPanel(bool isShow)
    {
        // Requires a Canvas component on the same object.
        this.GetComponent<Canvas>().enabled = isShow;
    }

    public void ShowUserAgreement()
    {
        string userAgreement = "https://docs.example/docs/share/user-agreement";
        Application.OpenURL(userAgreement + "?# 《用户注册协议》");
    }
    public void ShowPrivateAgreement()
    {
        string privacyPolicy = "https://docs.example/docs/share/privacy-policy";
        Application.OpenURL(privacyPolicy + "?# 《隐私政策》");
    }
}
