/*
 * Creates the CloudBase app from the serialized environment ID in Start and builds one instance of
 * each service manager around that same app. They are exposed through the static Ins set in Awake.
 * Because the managers exist only after Start, callers that run earlier, such as in another
 * script's Awake, see them as null.
 */
using com.unity.cloudbase;
using UnityEngine;
public class CloudBaseManager : MonoBehaviour
{
    public static CloudBaseManager Ins;
    /// <summary>
    /// 环境ID
    /// </summary>
    [SerializeField]
    private string m_Env = "YOUR_CLOUDBASE_ENV_ID";
    /// <summary>
    /// CloudBase环境
    /// </summary>
    public CloudBaseApp App;
    /// <summary>
    /// CloudBase中的用户管理
    /// </summary>
    [HideInInspector]
    public CloudBaseUserManager CloudBaseUserManager;
    /// <summary>
    /// CloudBase中的数据库管理
    /// </summary>
    [HideInInspector]
    public CloudBaseDataBaseManager CloudBaseDataBaseManager;
    /// <summary>
    /// CloudBase中的公告栏管理
    /// </summary>
    [HideInInspector]
    public CloudBaseCallBoardManager CloudBaseCallBoardManager;
    /// <summary>
    /// CloudBase中的资源数据集管理
    /// </summary>
    [HideInInspector]
    public CloudBaseAssetsManager CloudBaseAssetsManager;
    /// <summary>
    /// CloudBase中的资源存储管理
    /// </summary>
    [HideInInspector]
    public CloudBaseStorageManager CloudBaseStorageManager;
    /// <summary>
    /// CloudBase中的激活码管理
    /// </summary>
    [HideInInspector]
    public CloudBaseActivationManager CloudBaseActivationManager;
    /// <summary>
    /// CloudBase中的视频管理
    /// </summary>
    [HideInInspector]
    public CloudBaseVideoManager CloudBaseVideoManager;

    public void Awake()
    {
        Ins = this;
    }
    public void Start()
    {
        // App must be created before the managers because each constructor stores it; the second
        // argument is passed through unchanged.
        App = CloudBaseApp.Init(m_Env, 3000);
        CloudBaseUserManager = new CloudBaseUserManager(App);
        CloudBaseDataBaseManager = new CloudBaseDataBaseManager(App);
        CloudBaseCallBoardManager = new CloudBaseCallBoardManager(App);
        CloudBaseAssetsManager = new CloudBaseAssetsManager(App);

        CloudBaseStorageManager = new CloudBaseStorageManager(App);
        CloudBaseActivationManager = new CloudBaseActivationManager(App);
        CloudBaseVideoManager = new CloudBaseVideoManager(App);
    }
}
