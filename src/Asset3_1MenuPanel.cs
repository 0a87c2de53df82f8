/*
 * Menu panel for the Asset3_1 voice texts; on Start it runs the base setup and then plays the 水循环
 * entry.
 */
using Framework;
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;

public class Asset3_1MenuPanel : AssetVoiceManager
{
    public override void Start()
    {
        base.Start();
        PlayVoice("水循环");
    }
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset3_1, key);
    }
}
