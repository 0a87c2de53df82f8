using UnityEngine;

public class IOSDisableEvent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
#if UNITY_IPHONE
        PlayerIdentity.UI.Privates.Login.PlayerIdentityLoginUIDialog.providers
        .RemoveAll(provider => provider.providerId == "er_id_login");
        PlayerIdentity.UI.Privates.Login.PlayerIdentityLoginUIDialog.providers
        .RemoveAll(provider => provider.providerId == "org_account_login");
#endif
    }

}
