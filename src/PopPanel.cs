/*
 * Shows one short message at a time in a window that scales in and, after a delay, scales out. A
 * new call kills the running tweens and stops the pending hide coroutine before restarting both,
 * so the latest message gets its full wait time.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopPanel : MonoBehaviour
{
    [SerializeField] private Canvas m_PopWindow;
    [SerializeField] private Text m_PopInfoText;
    private float m_Duration = 2;//每次动画用时时长
    public static PopPanel Ins;
    private string m_CurrentPopInfo;//用来 判断 跳出的弹窗是否相同
    private Coroutine m_PopCoroutine;

    private void Awake()
    {
        Ins = this;
    }

    private void Start()
    {
        m_PopWindow.transform.localScale = Vector3.zero;
    }

    public void PopInfo(string info, float waitTime = 1.0f)
    {
        m_PopWindow.transform.DOKill();
        // Resetting to zero makes the pop-in replay even if the window was already showing.
        m_PopWindow.transform.localScale = Vector3.zero;
        m_PopWindow.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
        m_PopInfoText.text = info;
        m_CurrentPopInfo = info;
        if (m_PopCoroutine != null) StopCoroutine(m_PopCoroutine);
        m_PopCoroutine = StartCoroutine(HidePopWindowAfter(waitTime));
    }
    IEnumerator HidePopWindowAfter(float time)
    {
        yield return new WaitForSeconds(time);
        m_PopWindow.transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack);
    }
}
