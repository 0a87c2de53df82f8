// Stand-in for the Tencent CloudBase SDK (com.unity.cloudbase): the app and its auth, in process.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.unity.cloudbase.data;

namespace com.unity.cloudbase
{
    public class CloudBaseApp
    {
        internal readonly string Env;
        internal readonly DataStore Store;
        internal readonly HashSet<string> Tickets = new HashSet<string>();

        CloudBaseApp(string env)
        {
            Env = env;
            Store = DataStore.Open(env);
            Auth = new AuthProvider(this);
            Db = new Database(Store);
            Function = new FunctionProvider(this);
            Storage = new StorageProvider();
        }

        public AuthProvider Auth { get; }
        public Database Db { get; }
        public FunctionProvider Function { get; }
        public StorageProvider Storage { get; }

        // The timeout is for network calls, which this in-process replacement does not make.
        public static CloudBaseApp Init(string env, int timeout)
        {
            return new CloudBaseApp(env);
        }

        // Every call does its work at once and completes on a later turn of the caller's context.
        internal static async Task<T> Later<T>(T value)
        {
            await Task.Yield();
            return value;
        }
    }

    public class AuthState
    {
        internal AuthState(string authType)
        {
            AuthType = authType;
        }

        public string AuthType { get; }
    }

    public class AuthProvider
    {
        readonly CloudBaseApp m_App;
        internal AuthState State;

        internal AuthProvider(CloudBaseApp app)
        {
            m_App = app;
        }

        public Task<AuthState> GetAuthStateAsync()
        {
            return CloudBaseApp.Later(State);
        }

        public Task<AuthState> SignInAnonymouslyAsync()
        {
            return CloudBaseApp.Later(SignIn("anonymous"));
        }

        // Accepts a ticket made by this app's CreateTicket function, once.
        public Task<AuthState> SignInWithTicketAsync(string ticket)
        {
            bool known;
            lock (m_App.Tickets)
            {
                known = ticket != null && m_App.Tickets.Remove(ticket);
            }
            return CloudBaseApp.Later(known ? SignIn("custom") : new AuthState(null));
        }

        public Task SignOutAsync()
        {
            State = null;
            return CloudBaseApp.Later(true);
        }

        // An environment id that cannot be one (empty, or not letters, digits, '-' and '_') fails sign-in.
        AuthState SignIn(string type)
        {
            if (!m_App.Store.Kept)
            {
                return new AuthState(null);
            }
            State = new AuthState(type);
            return State;
        }
    }

    public class FunctionResponse
    {
        internal FunctionResponse(object data)
        {
            Data = data;
        }

        public object Data { get; }
    }

    public class FunctionProvider
    {
        readonly CloudBaseApp m_App;

        internal FunctionProvider(CloudBaseApp app)
        {
            m_App = app;
        }

        // The environment's one cloud function, CreateTicket {customUserId}, answers {"ticket": ...} to a signed-in caller.
        // Any other call answers null data.
        public Task<FunctionResponse> CallFunctionAsync(string name, Dictionary<string, object> param)
        {
            object data = null;
            object userId = null;
            if (name == "CreateTicket" && m_App.Auth.State != null && param != null
                && param.TryGetValue("customUserId", out userId) && !string.IsNullOrEmpty(userId as string))
            {
                string ticket = m_App.Env + "/" + userId + "/" + Guid.NewGuid().ToString("N");
                lock (m_App.Tickets)
                {
                    m_App.Tickets.Add(ticket);
                }
                data = new Newtonsoft.Json.Linq.JObject { ["ticket"] = ticket };
            }
            return CloudBaseApp.Later(new FunctionResponse(data));
        }
    }
}
