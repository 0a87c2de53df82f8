/*
 * Plays voice lines for a key with the Asset2_4 text set, after the base start-up.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lean.Common;

public class Assets2_4MenuPanel : AssetVoiceManager
{
    public override void Start()
    {
        base.Start();

    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_4, key);
    }
}
