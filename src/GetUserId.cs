/*
 * Writes the logged-in player's user id into the Text on this object each time the identity core
 * raises its login event.
 */
using UnityEngine.PlayerIdentity;
using UnityEngine;
using UnityEngine.UI;

public class GetUserId : MonoBehaviour
{
    private Text m_Text;
    private void Start()
    {
        if (m_Text == null)
        {
            m_Text = GetComponent<Text>();
        }
        Object.FindObjectOfType<PlayerIdentityCore>().onLogin.AddListener(()
        => 
        {
            m_Text.text = PlayerIdentityManager.Current.userId;
        });

    }
}
