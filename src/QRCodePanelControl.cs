/*
 * Shows or hides a single QRCodePanel instance under this transform, loading the prefab from
 * Resources on demand. Hiding destroys the instance and drops the prefab reference so unused
 * assets can be unloaded.
 */
using UnityEngine;

public class QRCodePanelControl : MonoBehaviour
{

    public static QRCodePanelControl Ins;

    private Object m_ResObj;
    private GameObject m_InsObj;

    public void Awake()
    {
        Ins = this;
    }

    public void ShowPanel(bool isShow)
    {
        if (isShow)
        {
            if (m_ResObj == null)
            {
                m_ResObj = Resources.Load<GameObject>("QRCodePanel");
            }

            // Repeated ShowPanel(true) calls reuse the live instance instead of stacking copies.
            if(m_InsObj == null)
            {
                m_InsObj = Instantiate(m_ResObj, this.transform) as GameObject;
            }
        }
        else
        {
            if(m_InsObj != null)
            {
                Destroy(m_InsObj);
            }

            if (m_ResObj != null)
            {
                m_ResObj = null;
                Resources.UnloadUnusedAssets();
            }
        }
    }

    private void OnEnable()
    {
    }
}
