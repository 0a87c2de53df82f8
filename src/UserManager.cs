/*
 * Keeps the current user's cloud database record. After each WechatPanel login success,
 * RefreshInfo starts two tasks without waiting on either. One reads the user record by UserId,
 * stores it in UserInfo_ByCloudBase and raises OnGetUserInfoEvent. The other looks up the location
 * by IP and writes it into the same record. Both rely on UserId having been set before the
 * refresh.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;

/// <summary>
/// 用户管理类, 云开发数据
/// </summary>
public class UserManager : MonoBehaviour
{
    /// <summary>
    /// ByCloudBase  存储获得的用户信息
    /// </summary>
    public UserRecord UserInfo_ByCloudBase;
    /// <summary>
    /// 获取到用户数据  正常调用
    /// </summary>
    public UnityEvent OnGetUserInfoEvent;

    public static UserManager Ins;

    /// <summary>
    /// 用户Id
    /// </summary>
    private string m_UserId = "";

    /// <summary>
    /// 对应数据库的 用户数据格式
    /// </summary>
    public class UserRecord
    {
        /// <summary>
        /// Deserialize.To fills each field from the record key of the same name.
        /// </summary>
        public string _id;
        public string grade;
        public string nickname;
        // 微信头像
        public string wxicon;
        public string phone;
        public string job;
        public string login_count;
    }

    private void Awake()
    {
        Ins = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        WechatPanel.Ins.OnLoginSuccessEvent.AddListener(() =>
        {
            RefreshInfo();
        });
    }

    #region 属性配置
    #region 用户Id
    /// <summary>
    /// 用户Id
    /// </summary>
    public string UserId
    {
        get { return m_UserId; }
        set { m_UserId = value; }
    }
    #endregion
    #endregion

    /// <summary>
    /// 刷新信息
    /// </summary>
    public void RefreshInfo()
    {
        // Neither call is awaited, so the two requests run concurrently and can finish in either
        // order.
        _GetCloudBaseUserInfo();

        _AddAddress();
    }

    /// <summary>
    /// 用户数据 by 云开发
    /// </summary>
    private async void _GetCloudBaseUserInfo()
    {
        Debug.Log(this.m_UserId + "---------");
        // An empty UserId skips the lookup entirely and leaves UserInfo_ByCloudBase as it was.
        if (this.m_UserId.Length > 0)
        {
            // 存放新的用户的数据
            string recordByNew = await CloudBaseManager.Ins.CloudBaseDataBaseManager.GetRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, UserId);
            // A missing or empty record keeps the previous UserInfo_ByCloudBase and raises no event.
            if (!string.IsNullOrEmpty(recordByNew))
            {
                UserInfo_ByCloudBase = UnityEngine.PlayerIdentity.Utils.DeJson.Deserialize.To<UserRecord>(recordByNew);
                // Listeners run only after UserInfo_ByCloudBase holds the new record.
                if (OnGetUserInfoEvent != null)
                {
                    OnGetUserInfoEvent.Invoke();
                }
            }
        }
    }


    /// <summary>
    /// 添加地址
    /// </summary>
    /// <returns>是否成功</returns>
    private async Task<bool> _AddAddress()
    {
        GetCityByTectentMapForIP.AddressInfo addressInfo = await GetCityByTectentMapForIP.Ins.GetAddress();
        // A nonzero status from the IP lookup ends here with false, and nothing is written.
        if (addressInfo.status != 0) return false;
        GetCityByTectentMapForIP.Ad_info adInfo = addressInfo.result.ad_info;
        // For example, nation A, province B, city C and district D give "A_B_C_D"; an empty part
        // still keeps its underscores.
        string address = adInfo.nation + "_" + adInfo.province + "_" + adInfo.city + "_" + adInfo.district;
        // The address is written only into an existing record; no record is created here.
        if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsCheckRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, m_UserId))
        {
            // Anonymous object whose add_address property is passed to UpdateData as the data to
            // write.
            object addressData = new
            {
                add_address = address,
            };
            if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, m_UserId, addressData))
            {
                Debug.Log("同步数据，地址" + address);
                return true;
            }
            else
            {
                Debug.Log("同步数据，地址 失败");
            }
        }
        else
        {
            Debug.Log("没有对应的数据字段");
        }

        return false;
    }
}
