/*
 * Voice panel for Asset4_1. PlayAnim rewinds the Take 001 clip of the Animation passed in to time
 * zero and plays it from the start.
 */
using Framework;
using Sirenix.Serialization;
using Sirenix.OdinInspector;
using UnityEngine;

public class Asset4_1MenuPanel : AssetVoiceManager
{
    public override void Start()
    {
        base.Start();
    }

    public void PlayAnim(Animation anim)
    {
        anim["Take 001"].time = 0;
        anim.Play("Take 001");
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset4_1, key);
    }
}
