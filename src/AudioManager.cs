using UnityEngine;

/// <summary>
/// 全局声音开关 (讲解语音与音效)
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager _Instence;

    private void Awake()
    {
        _Instence = this;
    }

    /// <summary>
    /// isOn false mutes every sound of the app, true turns it back on (SettingVolumPanel passes
    /// false on the first click).
    /// </summary>
    public void MuteVoice(bool isOn)
    {
        AudioListener.volume = isOn ? 1 : 0;
    }
}
