/*
 * Start always raises ReleaseEvent. _GetData instead asks CheckAppUpdateManager whether this is a
 * release build: it raises ReleaseEvent when the answer is true and TestEvent when it is false.
 */
using UnityEngine;
using UnityEngine.Events;

public class iosTest : MonoBehaviour
{
    public WechatPanel m_CBLoginSuccess;
    public UnityEvent ReleaseEvent;
    public UnityEvent TestEvent;
    void Start()
    {
        if (ReleaseEvent != null)
        {
            ReleaseEvent.Invoke();
        }
    }
    async void _GetData()
    {
        if (await CheckAppUpdateManager.Ins.GetRelease())
        {
            if (ReleaseEvent != null)
            {
                ReleaseEvent.Invoke();
            }
        }
        else
        {
            if (TestEvent != null)
            {
                TestEvent.Invoke();
            }
        }
    }
}
