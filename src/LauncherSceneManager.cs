/*
 * Begins loading the main scene asynchronously one frame after Start, holding activation back, and
 * lets Update activate it once progress passes 0.88. Start also turns Unity logging on or off from
 * GameSetting.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LauncherSceneManager : MonoBehaviour
{
    private AsyncOperation m_AsyncOperation;
    private bool m_IsLoading, m_IsAnimFinish;

    void Start()
    {
        Debug.unityLogger.logEnabled = GameSetting.Ins.EnableLog;
        m_IsAnimFinish = true;
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForEndOfFrame();
        m_AsyncOperation = SceneManager.LoadSceneAsync((int)GameScene.MainScene);
        // While activation is held back, Unity reports progress no higher than 0.9, which is why
        // the threshold sits just below it.
        m_AsyncOperation.allowSceneActivation = false;
        m_IsLoading = true;
    }

    void Update()
    {
        if (m_IsLoading && m_IsAnimFinish)
        {
            Debug.Log(m_AsyncOperation.progress);
            if (m_AsyncOperation.progress > 0.88)
            {
                // Cleared before activating so the activation request is made only once.
                m_IsLoading = false;
                m_AsyncOperation.allowSceneActivation = true;
                Debug.Log(Random.Range(0, 2));
            }
        }
    }
}
