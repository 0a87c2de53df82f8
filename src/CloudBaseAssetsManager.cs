/*
 * Keeps the CloudBaseApp passed to its constructor and exposes no other members.
 */
using com.unity.cloudbase;

/// <summary>
/// CloudBase中的资源数据集管理
/// </summary>
public class CloudBaseAssetsManager
{
    private CloudBaseApp m_App;
    public CloudBaseAssetsManager(CloudBaseApp app)
    {
        m_App = app;
    }
}
