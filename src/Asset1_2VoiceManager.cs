/*
 * Opens the voice panel for the given key using the Asset1_2 text set.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class Asset1_2VoiceManager : AssetVoiceManager
{
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset1_2, key);
    }
}
