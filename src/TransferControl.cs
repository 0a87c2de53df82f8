/*
 * Plays a transition animation from a Resources prefab under this transform and destroys it when
 * ARPanel reports that it is hidden. OpenEffect returns this so a caller can chain OnLoadedHalf,
 * which invokes the given callback after 400 ms.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class TransferControl : MonoBehaviour
{

    Animator m_Anim;

    public static TransferControl Ins;

    private Object m_ResObj;
    private GameObject m_InsObj;

    public void Awake()
    {
        Ins = this;
    }

    private void Start()
    {
        ARPanel.Ins.OnShowARPanel += OnShowARPanel;
    }
    private void OnDestroy()
    {
        ARPanel.Ins.OnShowARPanel -= OnShowARPanel;
    }

    private void OnShowARPanel(bool isShow)
    {
        if (!isShow)
        {
            DestroyPanel();
        }
    }

    public TransferControl OpenEffect()
    {
        if (m_ResObj == null)
        {
            m_ResObj = Resources.Load<GameObject>("AR/Transfer_转场动画");
        }

        if (m_InsObj == null)
        {
            m_InsObj = Instantiate(m_ResObj, this.transform) as GameObject;
        }

        // Restarts "Panel Open" from normalized time 0 on layer 0, so an instance that is already
        // open replays from the start.
        m_InsObj.GetComponentInChildren<Animator>().Play("Panel Open", 0, 0);

        // The prefab reference is released right after instantiation, so each later call that
        // finds no live instance loads it again.
        if (m_ResObj != null)
        {
            m_ResObj = null;
            Resources.UnloadUnusedAssets();
        }

        return this;
    }

    public void DestroyPanel()
    {
        if (m_InsObj != null)
        {
            Destroy(m_InsObj);
        }
    }

    public delegate void OnLoaded();

    public async void OnLoadedHalf(OnLoaded OnEvent)
    {
        await Task.Delay(400);
        OnEvent.Invoke();
    }
}
