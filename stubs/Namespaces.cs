// Stand-in for namespaces that only `using` lines name (nothing in them is used): one internal empty marker class each.

namespace zCommon.zCore
{
    internal static class NamespaceMarker_zCommon_zCore
    {
    }
}

namespace zCommon.zUI
{
    internal static class NamespaceMarker_zCommon_zUI
    {
    }
}

namespace zCommon.zGame
{
    internal static class NamespaceMarker_zCommon_zGame
    {
    }
}

namespace zCommon.zFramework
{
    internal static class NamespaceMarker_zCommon_zFramework
    {
    }
}

namespace zCommon.zUtil
{
    internal static class NamespaceMarker_zCommon_zUtil
    {
    }
}

namespace zCommon.zGUI
{
    internal static class NamespaceMarker_zCommon_zGUI
    {
    }
}

namespace zCommon.zWidget
{
    internal static class NamespaceMarker_zCommon_zWidget
    {
    }
}

namespace Framework
{
    internal static class NamespaceMarker_Framework
    {
    }
}

namespace cn.lean_utils
{
    internal static class NamespaceMarker_cn_lean_utils
    {
    }
}

namespace UI_AR
{
    internal static class NamespaceMarker_UI_AR
    {
    }
}

namespace PathologicalGames
{
    internal static class NamespaceMarker_PathologicalGames
    {
    }
}

namespace UnityEngine.UI.Extensions
{
    internal static class NamespaceMarker_UnityEngine_UI_Extensions
    {
    }
}

namespace com.unity.cloudbase.data
{
    internal static class NamespaceMarker_com_unity_cloudbase_data
    {
    }
}

namespace UnityEngine.Video
{
    internal static class NamespaceMarker_UnityEngine_Video
    {
    }
}

namespace UnityEngine.Rendering
{
    internal static class NamespaceMarker_UnityEngine_Rendering
    {
    }
}

namespace UnityEngine.AI
{
    internal static class NamespaceMarker_UnityEngine_AI
    {
    }
}

namespace UnityEngine.Animations
{
    internal static class NamespaceMarker_UnityEngine_Animations
    {
    }
}

namespace UnityEngine.Assertions
{
    internal static class NamespaceMarker_UnityEngine_Assertions
    {
    }
}

namespace UnityEngine.PlayerIdentity.UI
{
    internal static class NamespaceMarker_UnityEngine_PlayerIdentity_UI
    {
    }
}
