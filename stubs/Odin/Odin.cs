// Stand-in for Odin Inspector/Serializer (Sirenix): the base class and attributes the scripts name; inspector-only, no behaviour.
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedMonoBehaviour : MonoBehaviour
    {
    }

    public sealed class DictionaryDrawerSettings : Attribute
    {
        public string KeyLabel;
        public string ValueLabel;
    }

    public sealed class EnumToggleButtonsAttribute : Attribute
    {
    }
}

namespace Sirenix.Serialization
{
    public class OdinSerializeAttribute : Attribute
    {
    }
}
