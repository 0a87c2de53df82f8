/*
 * Keeps the CloudBaseApp passed to its constructor and exposes no other members.
 */
using com.unity.cloudbase;

/// <summary>
/// CloudBase中的激活码管理
/// </summary>
public class CloudBaseActivationManager
{
    private CloudBaseApp m_App;
    public CloudBaseActivationManager(CloudBaseApp app)
    {
        m_App = app;
    }
}
