/*
 * Locks this object's screen behind an activation code that is checked against a cloud database.
 * Start sets up the CloudBase app, and Init signs in anonymously and hides the object if
 * PlayerPrefs already holds the stored activation marker. On a button click, the entered text is
 * looked up by its token field in the "teacher" collection. Only when a match exists and its used
 * field reads "0" is the document whose id is that text updated to used "1". After that, the
 * marker is saved and the object is hidden.
 */
using UnityEngine;
using com.unity.cloudbase;
using UnityEngine.UI;
using com.unity.cloudbase.data;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
public class TeacherActivtion : MonoBehaviour
{
    [SerializeField]
    string m_Env = "your-cloudbase-env-id";
    CloudBaseApp m_App;

    void Start()
    {
        m_App = CloudBaseApp.Init(m_Env, 3000);
        Init();
    }
    async void Init()
    {
        await m_App.Auth.SignInAnonymouslyAsync();
        if(PlayerPrefs.GetInt("activecode")==20212021)
        {
            this.gameObject.SetActive(false);
        }
       
    }
    public async void ActiveBtnClick(Text text)
    {
         var ret=await GetActivatonCodeInfo(text.text.ToString());
         Debug.Log(ret.ToString()+"<><><<");
         if(ret)
       {
            if(await UpdateData(text.text.ToString(),new { used = "1" }))
            {
                PlayerPrefs.SetInt("activecode", 20212021);
                Debug.Log("激活成功.........");
                this.gameObject.SetActive(false);
               
            }
        }

        


    }
    private void Update()
    {
        Input.GetKeyUp(KeyCode.D);
    }
    public async Task<bool> UpdateData(string id, object data)
    {
        var rsp = await m_App.Db.Collection("teacher").Doc(id).UpdateAsync(data);
       // A null Code in the response counts as success, and any code makes this return false, so
       // activation is not recorded.
       if(rsp.Code==null)
        {
            return true;
        }
        return false;
    }
    public async Task<bool> GetActivatonCodeInfo(string codeStr)
    {
        Debug.Log(codeStr);

        DbQueryResponse rsp = await m_App.Db.Collection("teacher").Where(new { token = codeStr }).GetAsync();
        Debug.Log(rsp.Data.Count);
        if (rsp.Data.Count != 0)
        {
            // Only the first matching document is checked, and its used value must be exactly the
            // string "0".
            if (JObject.Parse(rsp.Data[0].ToString())["used"].ToString() == "0")
            {
                return true;
            }
        }
        return false;


    }
}
