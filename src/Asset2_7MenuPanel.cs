/*
 * Plays voice lines with the Asset2_7 text set and can restart a wind object by cycling its active
 * state.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class Asset2_7MenuPanel : AssetVoiceManager
{
    public void WindReborn(GameObject obj)
    {
        // Turning the object off and on runs its OnDisable and OnEnable again within this call.
        obj.SetActive(false);
        obj.SetActive(true);
    }
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_7,key);
    }

    public void SetAnimatorParameter()
    {
    }
}
