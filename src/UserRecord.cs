using System;

/// <summary>
/// 对应数据库 user 集合的一条用户数据, 新用户由 WechatPanel 创建
/// </summary>
public class UserRecord
{
    public string _id;
    public string nickname;
    public string phone;
    // 微信头像
    public string wxicon;
    public string job;
    public string grade;
    public string is_follow_operational;
    public string is_follow_wx_official;
    public string address;
    public string sex;
    public string age;
    public string mail;
    public string is_security_code;
    public string record_date;
    public string login_count;

    /// <summary>
    /// A new user has no phone, job or grade yet (an empty grade sends the user to the job and
    /// grade page), has logged in 0 times and is dated now.
    /// </summary>
    public UserRecord(string userId, string displayName, string photoUrl)
    {
        _id = userId;
        nickname = displayName;
        wxicon = photoUrl;
        phone = "";
        job = "";
        grade = "";
        is_follow_operational = "false";
        is_follow_wx_official = "false";
        address = "";
        sex = "";
        age = "";
        mail = "";
        is_security_code = "false";
        record_date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        login_count = "0";
    }
}
