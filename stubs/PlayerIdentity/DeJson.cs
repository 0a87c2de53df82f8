// Stand-in for Player Identity's JSON reader (UnityEngine.PlayerIdentity.Utils.DeJson), handing on to Newtonsoft.Json.
namespace UnityEngine.PlayerIdentity.Utils.DeJson
{
    public static class Deserialize
    {
        public static T To<T>(this string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace UnityEngine
{
    // The same reader as a type, for `DeJson.Deserialize.To<T>(json)` under `using UnityEngine.PlayerIdentity.Utils;`.
    // A type named DeJson cannot sit in UnityEngine.PlayerIdentity.Utils beside the namespace of that name.
    public static class DeJson
    {
        public static class Deserialize
        {
            public static T To<T>(string json)
            {
                return PlayerIdentity.Utils.DeJson.Deserialize.To<T>(json);
            }
        }
    }
}
