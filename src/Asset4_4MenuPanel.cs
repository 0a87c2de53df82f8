/*
 * Voice panel for Asset4_4. PlayAnim restarts the Take 001 clip of the Animation passed in from
 * time zero at five times speed.
 */
using Framework;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class Asset4_4MenuPanel : AssetVoiceManager
{
    public override void Start()
    {
        base.Start();
    }

    private void OnEnable()
    {
    }

    public void PlayAnim(Animation anim)
    {
        anim["Take 001"].time = 0;
        anim["Take 001"].speed = 5;
        anim.Play("Take 001");
    }

    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset4_4, key);
    }
}
