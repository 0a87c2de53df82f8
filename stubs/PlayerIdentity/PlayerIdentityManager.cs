// Stand-in for Unity Player Identity (UnityEngine.PlayerIdentity): one in-memory identity core with one login provider.
using System;
using System.Collections.Generic;
using UnityEngine.PlayerIdentity.UI;

namespace UnityEngine.PlayerIdentity
{
    public interface IPlayerIdentityCore
    {
        string accessToken { get; }
        Error error { get; }
        List<PlayerIdentityLoginSubsystem> loginProviders { get; }
        LoginStatus loginStatus { get; }
        string userId { get; }
        UserInfo userInfo { get; }
        void ExternalLogin(string loginProviderId, Action callback = null);
        void LinkSmsCode(string smsCode, string verificationId, Action callback);
        void Logout(Action callback = null);
        void RequestSmsCode(string phoneNumber, Action<PlayerIdentityBackendSubsystem.CreateSmsCodeCallbackArgs> callback);
    }

    public static class PlayerIdentityManager
    {
        // The account that ExternalLogin signs in: set by a test or the host, or read from env PLAYER_IDENTITY_USER
        // ("id;name;photoUrl") at the first login. Linking a phone adds to this account.
        public static UserInfo NextUser;

        public static IPlayerIdentityCore Current { get; } = new IdentityCore();
    }

    // Requests complete on the next frame, as the provider answers; failures set error.message and raise onError.
    class IdentityCore : IPlayerIdentityCore
    {
        readonly Dictionary<string, string[]> m_SentCodes = new Dictionary<string, string[]>();

        public string accessToken { get; private set; }
        public Error error { get; private set; } = new Error();
        /// <summary>
        /// A fixed list holding only "wechat", so ExternalLogin with any other provider id fails
        /// here.
        /// </summary>
        public List<PlayerIdentityLoginSubsystem> loginProviders { get; } = new List<PlayerIdentityLoginSubsystem> { new PlayerIdentityLoginSubsystem("wechat") };
        public LoginStatus loginStatus { get; private set; }
        public string userId => userInfo?.userId;
        public UserInfo userInfo { get; private set; }

        public void ExternalLogin(string loginProviderId, Action callback = null)
        {
            loginStatus = LoginStatus.LoginInProgress;
            EngineLoop.Post(() =>
            {
                UserInfo user = PlayerIdentityManager.NextUser ??= FromEnvironment();
                if (!loginProviders.Exists(p => p.SubsystemDescriptor.loginProviderID == loginProviderId))
                {
                    Fail("unknown login provider " + loginProviderId);
                }
                else if (user == null)
                {
                    Fail("login failed: no user was given to the sign-in stand-in");
                }
                else
                {
                    if (!user.externalIds.Exists(e => e.providerId == loginProviderId))
                    {
                        user.externalIds.Add(new ExternalId { providerId = loginProviderId, externalId = user.userId });
                    }
                    userInfo = user;
                    // A fresh random Guid written as 32 hex digits, made up here rather than
                    // issued by a backend.
                    accessToken = Guid.NewGuid().ToString("N");
                    error = new Error();
                    loginStatus = LoginStatus.LoggedIn;
                    PlayerIdentityCore.Raise(c => c.onLogin);
                }
                callback?.Invoke();
            });
        }

        public void Logout(Action callback = null)
        {
            userInfo = null;
            accessToken = null;
            loginStatus = LoginStatus.NotLoggedIn;
            callback?.Invoke();
        }

        // The code goes to the phone, which here is the log: "SMS to <phone>: verification code <6 digits>".
        public void RequestSmsCode(string phoneNumber, Action<PlayerIdentityBackendSubsystem.CreateSmsCodeCallbackArgs> callback)
        {
            EngineLoop.Post(() =>
            {
                var args = new PlayerIdentityBackendSubsystem.CreateSmsCodeCallbackArgs();
                if (!FormValidator.IsValidPhoneNumber(phoneNumber))
                {
                    args.error = new Error { message = "invalid phone number " + phoneNumber };
                }
                else
                {
                    string code = System.Random.Shared.Next(1000000).ToString("D6");
                    args.verificationId = Guid.NewGuid().ToString("N");
                    m_SentCodes[args.verificationId] = new[] { phoneNumber, code };
                    Debug.Log("SMS to " + phoneNumber + ": verification code " + code);
                }
                callback?.Invoke(args);
            });
        }

        public void LinkSmsCode(string smsCode, string verificationId, Action callback)
        {
            EngineLoop.Post(() =>
            {
                string[] sent = null;
                if (userInfo == null)
                {
                    Fail("not logged in");
                }
                else if (verificationId == null || !m_SentCodes.TryGetValue(verificationId, out sent) || sent[1] != smsCode)
                {
                    Fail("wrong verification code");
                }
                else
                {
                    m_SentCodes.Remove(verificationId);
                    userInfo.externalIds.RemoveAll(e => e.providerId == "phone");
                    userInfo.externalIds.Add(new ExternalId { providerId = "phone", externalId = sent[0] });
                    error = new Error();
                    PlayerIdentityCore.Raise(c => c.onLink);
                }
                callback?.Invoke();
            });
        }

        void Fail(string message)
        {
            error = new Error { message = message };
            loginStatus = userInfo == null ? LoginStatus.NotLoggedIn : LoginStatus.LoggedIn;
            Debug.Log(message);
            PlayerIdentityCore.Raise(c => c.onError);
        }

        static UserInfo FromEnvironment()
        {
            string[] parts = (Environment.GetEnvironmentVariable("PLAYER_IDENTITY_USER") ?? "").Split(';');
            if (parts[0].Length == 0)
            {
                return null;
            }
            return new UserInfo { userId = parts[0], displayName = parts.Length > 1 ? parts[1] : "", photoUrl = parts.Length > 2 ? parts[2] : "" };
        }
    }
}
