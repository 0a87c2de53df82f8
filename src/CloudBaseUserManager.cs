/*
 * Handles sign-in for the CloudBase app and updates to the current user's record. Login first runs
 * _GetTicket on the thread pool. That method makes sure a session exists, asks the CreateTicket
 * cloud function for a ticket for the given id, and signs out. Login then signs in with that
 * ticket. m_State is shared by all methods and holds the last auth state read or returned.
 */
using com.unity.cloudbase;
using UnityEngine.PlayerIdentity.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
/// <summary>
/// CloudBase中的用户管理
/// </summary>
public class CloudBaseUserManager
{
    private CloudBaseApp m_App;
    private AuthState m_State;
    public CloudBaseUserManager(CloudBaseApp app)
    {
        m_App = app;
    }
    /// <summary>
    /// 匿名登录CloudBase
    /// </summary>
    public async Task<bool> AnonymousLogin()
    {
        // Success means the returned state carries any auth type at all.
        m_State = await m_App.Auth.SignInAnonymouslyAsync();
        if (m_State.AuthType != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// CloudBase普通登出
    /// </summary>
    public async Task<bool> Logout()
    {
        m_State = await m_App.Auth.GetAuthStateAsync();
        Debug.Log(m_State.AuthType + ".....");

        if (m_State != null)
        {
            Debug.Log("cloudBase 登出");
        }
        m_State = await m_App.Auth.GetAuthStateAsync();
        Debug.Log(m_State.AuthType + "-----");
        return false;
    }

    /// <summary>
    /// CloudBase使用特殊登录方式
    /// </summary>
    /// <param name="customUserId">用户唯一的ID</param>
    public async Task<bool> Login(string customUserId)
    {
        string ticket = await Task.Run(() => { return _GetTicket(customUserId); });

        m_State = await m_App.Auth.SignInWithTicketAsync(ticket);
        Debug.Log(m_State.AuthType);

        // Only a custom sign-in counts; any other auth type after the ticket sign-in returns
        // false.
        if (m_State.AuthType == "custom")
        {
            return true;
        }
        return false;

    }
    /// <summary>
    /// 在Cloud函数中Create Ticket的对象实例
    /// </summary>
    internal class TicketObj
    {
        public string ticket;
    }
    private async Task<string> _GetTicket(string customUserId)
    {
        m_State = await m_App.Auth.GetAuthStateAsync();
        // An anonymous session is opened when no auth state exists, before the cloud function is
        // called.
        if (m_State == null)
        {
            m_State = await m_App.Auth.SignInAnonymouslyAsync();
        }
        Dictionary<string, object> parameters = new Dictionary<string, object>() { { "customUserId", customUserId } };
        FunctionResponse response = await m_App.Function.CallFunctionAsync("CreateTicket", parameters);

        // The function's Data is expected to be JSON with a ticket field, and TicketObj mirrors
        // that shape.
        TicketObj ticketObj = DeJson.Deserialize.To<TicketObj>(response.Data.ToString());

        await m_App.Auth.SignOutAsync();
        return ticketObj.ticket;
    }
    /// <summary>
    /// 直接调用方法修改用户信息内容
    /// </summary>
    public async Task<bool> UpdateUserData(object data)
    {
        // The document _id is the current UserManager.Ins.UserId, so this only changes that user's
        // record.
        DbUpdateResponse updateResponse = await m_App.Db.Collection(CloudBaseDataBaseManager.DBCollectionEnum.user.ToString())
.Doc(UserManager.Ins.UserId).UpdateAsync(data); //data可以为部分字段

        if (updateResponse.Code == null)
        {
            return true;
        }

        return false;
    }
}
