// Stand-in for Unity Player Identity (UnityEngine.PlayerIdentity): its data types, the scene component and the form checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine.PlayerIdentity
{
    public enum LoginStatus
    {
        NotLoggedIn,
        LoginInProgress,
        LoggedIn
    }

    public class Error
    {
        public string message = "";
    }

    public class ExternalId
    {
        public string providerId;
        public string externalId;
    }

    public class UserInfo
    {
        public string userId;
        public string displayName;
        public string photoUrl;
        public List<ExternalId> externalIds = new List<ExternalId>();
    }

    public class LoginSubsystemDescriptor
    {
        public string loginProviderID;
    }

    public class PlayerIdentityLoginSubsystem
    {
        internal PlayerIdentityLoginSubsystem(string providerId)
        {
            SubsystemDescriptor = new LoginSubsystemDescriptor { loginProviderID = providerId };
        }

        public LoginSubsystemDescriptor SubsystemDescriptor { get; }
    }

    public class PlayerIdentityBackendSubsystem
    {
        public class CreateSmsCodeCallbackArgs
        {
            public Error error;
            public string verificationId;
        }
    }

    // The scene's identity component: its events are raised by PlayerIdentityManager.Current on login, phone link and error.
    public class PlayerIdentityCore : MonoBehaviour
    {
        public UnityEvent onLogin = new UnityEvent();
        public UnityEvent onLink = new UnityEvent();
        public UnityEvent onError = new UnityEvent();

        // Every identity component in the scene hears it.
        internal static void Raise(Func<PlayerIdentityCore, UnityEvent> pick)
        {
            foreach (PlayerIdentityCore core in EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<PlayerIdentityCore>()).ToArray())
            {
                pick(core)?.Invoke();
            }
        }
    }
}

namespace UnityEngine.PlayerIdentity.UI
{
    // Mobile numbers in E.164 form; a Chinese (+86) one has 11 digits starting 13-19. The codes sent have 6 digits.
    public static class FormValidator
    {
        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            return phoneNumber != null && Regex.IsMatch(phoneNumber, "^\\+(861[3-9][0-9]{9}|(?!86)[1-9][0-9]{6,14})$");
        }

        public static bool IsValidSmsCode(string smsCode)
        {
            return smsCode != null && Regex.IsMatch(smsCode, "^[0-9]{6}$");
        }
    }
}
