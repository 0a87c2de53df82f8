/*
 * Wraps the CloudBase document database for one app instance. Every query selects a collection by
 * name, given either as a string or as a DBCollectionEnum turned into its member name, and matches
 * records by _id or by one field. Reads return the first matching record as a JSON string or a
 * bool, and writes return true only when the response Code is null. AddUserData and UpdateData
 * call IsCheckRecord first, so each costs two round trips.
 */
using System.Threading.Tasks;
using UnityEngine;
using com.unity.cloudbase;
using System;
using System.Collections.Generic;
public class CloudBaseDataBaseManager
{
    /// <summary>
    /// Holds the app passed to the constructor; its Db property serves every call in this class.
    /// </summary>
    private CloudBaseApp m_App;
    public CloudBaseDataBaseManager(CloudBaseApp app)
    {
        m_App = app;
    }
    /// <summary>
    /// Each member's name is used verbatim as the collection name through ToString, so
    /// DBCollectionEnum.user selects the collection "user"; renaming a member changes which
    /// collection is queried.
    /// </summary>
    public enum DBCollectionEnum
    {
        user,
        file,
        callboard,
        feedback,
        assets,
        activationcode,
        system,
        pagemenu,
        video
    }
    /// <summary>
    /// 检测是否已经有这个数据了
    /// </summary>
    /// <param name="collectionName">集合名称</param>
    /// <param name="id">增加的数据得唯一标识</param>
    public async Task<bool> IsCheckRecord(DBCollectionEnum collectionName, string id)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName.ToString());
        // The anonymous object becomes the filter {_id: id}, and the result is true when at least
        // one record comes back.
        DbQueryResponse response = await collection.Where(new { _id = id }).GetAsync();
        if (response.Data.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 检测是否已经有这个数据了
    /// </summary>
    /// <param name="collectionName">集合名称</param>
    /// <param name="id">增加的数据得唯一标识</param>
    public async Task<bool> IsCheckRecord(string collectionName, string id)
    {
        Database db = m_App.Db;
        // Same check as the enum overload, for collection names known only at runtime.
        Collection collection = db.Collection(collectionName);
        DbQueryResponse response = await collection.Where(new { _id = id }).GetAsync();
        if (response.Data.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 检测数据库中某数据下是否存在某个字段
    /// </summary>
    public async Task<bool> IsHasField(DBCollectionEnum collectionName, string recordId, string field)
    {
        Database db = m_App.Db;

        Collection collection = db.Collection(collectionName.ToString());
        DbQueryResponse response = await collection.Where(new { _id = recordId }).GetAsync();

        // Only the first matching record is parsed, and ContainsKey looks at top-level keys alone,
        // so a nested field is never found; a field present with an empty value still counts.
        if (response.Data.Count > 0 && Newtonsoft.Json.Linq.JObject.Parse(response.Data[0].ToString()).ContainsKey(field))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 传入集合名与数据id得到数据库Json
    /// </summary>
    public async Task<string> GetRecord(DBCollectionEnum collectionName, string recordId)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName.ToString());
        DbQueryResponse response = await collection.Where(new { _id = recordId }).GetAsync();
        // Returns null rather than throwing when no record has this _id.
        return response.Data.Count == 0 ? null : response.Data[0].ToString();
    }
    /// <summary>
    /// 传入集合名与数据id得到数据库Json
    /// </summary>
    public async Task<string> GetRecordById(string collectionName, string recordId)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName);

        DbQueryResponse response = await collection.Where(new { _id = recordId }).GetAsync();
        if (response.Data.Count == 0)
        {
            return null;
        }
        else
        {
            return response.Data[0].ToString();
        }
    }
    /// <summary>
    /// 传入集合名与数据得到数据库Json
    /// </summary>
    public async Task<string> GetRecordByField(DBCollectionEnum collectionName, string fieldName, string fieldValue)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName.ToString());
        // A dictionary is used instead of an anonymous object because the field name is only known
        // at runtime; with several matches only the first record's JSON is returned.
        DbQueryResponse response = await collection.Where(new Dictionary<string, object> { { fieldName, fieldValue } }).GetAsync();
        return response.Data.Count == 0 ? null : response.Data[0].ToString();
    }
    /// <summary>
    /// 判断某个字段是否为空
    /// </summary>
    public async Task<bool> IsFieldHasValue(DBCollectionEnum collectionName, string userId, string field)
    {
        Database db = m_App.Db;

        Collection collection = db.Collection(collectionName.ToString());
        // The record is looked up by _id, so userId must be the document's _id.
        DbQueryResponse response = await collection.Where(new { _id = userId }).GetAsync();
        if (response.Data.Count == 0)
        {
            return false;
        }
        // From here on, false means the field is missing or its string form has length zero; any
        // other value, including 0 or false, counts as having a value.
        Newtonsoft.Json.Linq.JObject record = Newtonsoft.Json.Linq.JObject.Parse(response.Data[0].ToString());

        if (record.ContainsKey(field))
        {
            if (record[field].ToString().Length == 0)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 具体去对应的数据库添加数据
    /// </summary>
    public async Task<bool> AddData(DBCollectionEnum collectionName, object data)
    {
        DbCreateResponse response = await m_App.Db.Collection(collectionName.ToString()).AddAsync(data);
        // A null Code is how every write in this class recognizes success; any code makes the
        // result false.
        if (response.Code == null)
        {
            if (response.Code == null)
            {
                Debug.Log("数据写入成功");
                return true;
            }
            else
            {
                Debug.Log("数据写入失败");
                return false;
            }
        }
        return false;

    }
    /// <summary>
    /// 具体去对应的数据库添加数据
    /// </summary>
    public async Task<bool> AddData(string collectionName, object data)
    {
        // String-name twin of the enum AddData, with the same success rule.
        DbCreateResponse response = await m_App.Db.Collection(collectionName).AddAsync(data);
        if (response.Code == null)
        {
            if (response.Code == null)
            {
                Debug.Log("数据写入成功");
                return true;
            }
            else
            {
                Debug.Log("数据写入失败");
                return false;
            }
        }
        return false;

    }
    /// <summary>
    /// 用户数据库增加数据
    /// </summary>
    public async Task<bool> AddUserData(DBCollectionEnum collectionName, UserRecord userRecord)
    {

        Database db = m_App.Db;
        Collection usersCollection = db.Collection(collectionName.ToString());

        // Existence is checked first, so an existing _id makes the method return false without
        // writing; only the fields listed below are copied from UserRecord into the new document.
        if (await IsCheckRecord(collectionName, userRecord._id) == false)
        {

            // The new document's _id is set explicitly from userRecord._id, the same value
            // IsCheckRecord just searched for.
            DbCreateResponse createResponse = await usersCollection.AddAsync(
    new
    {
        _id = userRecord._id,
        nickname = userRecord.nickname,
        phone = userRecord.phone,
        wxicon = userRecord.wxicon,
        job = userRecord.job,
        grade = userRecord.grade,
        is_follow_operational = userRecord.is_follow_operational,
        is_follow_wx_official = userRecord.is_follow_wx_official,
        address = userRecord.address,
        sex = userRecord.sex,
        age = userRecord.age,
        mail = userRecord.mail,
        is_security_code = userRecord.is_security_code,
        record_date = userRecord.record_date,
        login_count = userRecord.login_count

    })
            ;

            if (createResponse.Code == null)
            {
                Debug.Log("用户数据写入成功");
                return true;
            }
            else
            {

                Debug.Log("用户数据写入失败");
                return false;
            }
        }
        else
        {
            Debug.Log("add的时候发现存在user数据了");
            return false;
        }

    }
    /// <summary>
    /// 更新用户里面的数据 
    /// </summary>
    /// <param name="collectionName">表名称</param>
    /// <param name="id">数据文档的_id</param>
    /// <param name="data">更新的字段与值</param>
    public async Task<bool> UpdateData(DBCollectionEnum collectionName, string id, object data)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName.ToString());

        // Returns false without sending an update when no record has this _id.
        if (await IsCheckRecord(collectionName, id))
        {
            DbUpdateResponse updateResponse = await collection
.Doc(id).UpdateAsync(data); //data可以为部分字段

            // A null Code is treated as success, as in the add methods.
            if (updateResponse.Code == null)
            {
                return true;
            }

            return false;
        }
        return false;
    }
    /// <summary>
    /// 更新用户里面的数据 
    /// </summary>
    /// <param name="collectionName">表名称</param>
    /// <param name="id">数据文档的_id</param>
    /// <param name="data">更新的字段与值</param>
    public async Task<bool> UpdateData(string collectionName, string id, object data)
    {
        Database db = m_App.Db;
        Collection collection = db.Collection(collectionName);

        // Calls the string overload of IsCheckRecord, so the existence check hits the same
        // collection as the update.
        if (await IsCheckRecord(collectionName, id))
        {
            DbUpdateResponse updateResponse = await collection
.Doc(id).UpdateAsync(data); //data可以为部分字段

            if (updateResponse.Code == null)
            {
                return true;
            }

            return false;
        }
        return false;
    }
}
