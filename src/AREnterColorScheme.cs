using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Serialized through Odin so the dictionary can be edited in the Inspector.
/// </summary>
public class AREnterColorScheme : SerializedMonoBehaviour //后期添加新地点时 在这注册时间配色
{
    public static AREnterColorScheme Ins;
    private void Awake()
    {
        Ins = this;
    }
    /// <summary>
    /// 时间区分
    /// </summary>
    /// <typeparam name="string">blue 早上  yellow中午 red晚上</typeparam>
    /// <typeparam name="Color">对应名称</typeparam>
    /// <returns></returns>
    public Dictionary<string, Color> ColorSchemes = new Dictionary<string, Color>();
}
