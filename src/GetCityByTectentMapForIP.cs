/*
 * Asks Tencent's location service where the device's current public IP is. GetAddress builds the
 * request URL from the default endpoint or IP_LOCATION_URL plus the escaped key. It fetches the
 * URL with one shared HttpClient and deserializes the JSON into AddressInfo. Request and parse
 * failures come back as status -1 instead of an exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 腾讯位置服务 IP 定位: 由当前网络 IP 得到国家、省、市、区
/// </summary>
public class GetCityByTectentMapForIP : MonoBehaviour
{
    public static GetCityByTectentMapForIP Ins;
    /// <summary>
    /// 服务地址, setting IP_LOCATION_URL overrides it
    /// </summary>
    private const string c_DefaultURL = "https://apis.map.qq.com/ws/location/v1/ip";
    [SerializeField]
    private string m_Key = "YOUR_TENCENT_MAP_KEY";
    /// <summary>
    /// One static client with a 10 second timeout is shared by every instance. A timeout throws
    /// inside GetAddress's try block and so becomes status -1.
    /// </summary>
    private static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    public class AddressInfo
    {
        // 0 为成功
        public int status;
        public string message;
        public Result result;
    }

    public class Result
    {
        public string ip;
        public Ad_info ad_info;
    }

    public class Ad_info
    {
        public string nation;
        public string province;
        public string city;
        public string district;
    }

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// A failed request answers status -1 with the error as message.
    /// </summary>
    public async Task<AddressInfo> GetAddress()
    {
        string url = Environment.GetEnvironmentVariable("IP_LOCATION_URL");
        if (string.IsNullOrEmpty(url))
        {
            url = c_DefaultURL;
        }
        // Uses & when the URL already carries a query and ? otherwise. For example, an override
        // ending in ?a=1 becomes ?a=1&key=..., while the default endpoint gets ?key=....
        url += (url.Contains("?") ? "&" : "?") + "key=" + Uri.EscapeDataString(m_Key);
        try
        {
            string json = await s_Client.GetStringAsync(url);
            // A nonzero status from the service is returned as it is, so callers must check status
            // before reading result.
            AddressInfo info = JsonConvert.DeserializeObject<AddressInfo>(json);
            if (info != null)
            {
                return info;
            }
        }
        catch (Exception e)
        {
            Debug.Log("IP定位失败 " + e.Message);
            return new AddressInfo { status = -1, message = e.Message };
        }
        // Reached when the body deserializes to null, for example an empty body or the text null.
        return new AddressInfo { status = -1, message = "empty response" };
    }
}
