/*
 * Fills a child Dropdown with titles and loads whatever the user picks. Depending on m_LoadType, a
 * pick either instantiates a prefab or loads a scene. Start builds the option list and hooks
 * onValueChanged to _LoadAsset, which branches on the same mode. Each pick is matched back to its
 * entry by option text rather than by index, so titles should be unique. In scene mode, a
 * coroutine waits until the end of the frame and then silently selects the option for the active
 * scene.
 */
using Lean.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace CustomTest
{
    public class LoadAssetTest : MonoBehaviour
    {

        /// <summary>
        /// Prefab entries. Only entries with IsLoad set become dropdown options.
        /// </summary>
        [SerializeField] private List<LoadAsset> m_AssetList = new List<LoadAsset>();
        [SerializeField] private List<LoadSceneType> m_Scenes = new List<LoadSceneType>();
        Dropdown m_DropDown;
        /// <summary>
        /// The single prefab instance currently shown. It is replaced on every pick and removed by
        /// CloseBtn.
        /// </summary>
        GameObject m_CurrentInsObj;
        [SerializeField] LoadType m_LoadType;
        [System.Serializable]
        private struct LoadAsset
        {
            public string TitleName;
            public bool IsLoad;
            public GameObject Prefab;
        }
        [System.Serializable]
        public struct LoadSceneType
        {
            public string TitleName;
            public string SceneName;
        }
        enum LoadType
        {
            Prefab,
            Scene
        };

        void Start()
        {
            List<string> titles = new List<string>();
            if (m_LoadType == LoadType.Prefab)
            {
                foreach (var item in m_AssetList)
                {
                    if (item.IsLoad)
                    {
                        titles.Add(item.TitleName);
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_Scenes.Count; i++)
                {

                    titles.Add(m_Scenes[i].TitleName);
                }
            }
            // Needs a Dropdown on this object or a child. AddOptions appends after any options the
            // Dropdown already holds.
            m_DropDown = GetComponentInChildren<Dropdown>();
            m_DropDown.AddOptions(titles);
            m_DropDown.onValueChanged.AddListener((int index) =>
            {
                _LoadAsset(index);
            });
            StartCoroutine(waitInit());
        }


        IEnumerator waitInit()
        {
            yield return new WaitForEndOfFrame();
            if (m_LoadType == LoadType.Scene)
            {
                var activeScene = SceneManager.GetActiveScene();
                for (int i = 0; i < m_Scenes.Count; i++)
                {
                    // Scene i is selected as option i + 1. SetValueWithoutNotify keeps
                    // onValueChanged silent, so the active scene is not loaded a second time.
                    if (m_Scenes[i].SceneName == activeScene.name)
                    {
                        m_DropDown.SetValueWithoutNotify(i + 1);
                    }
                }
            }
        }

        void _LoadAsset(int indexDP)
        {
            if (m_LoadType == LoadType.Prefab)
            {
                StartCoroutine(_LoadObjByPrefab(indexDP));
            }
            else
            {
                _LoadAssetByScene(indexDP);
            }
        }

        IEnumerator _LoadObjByPrefab(int index)
        {
            // The old instance is destroyed and the end of the frame is awaited before the new one
            // is created, so the two never show together.
            if (m_CurrentInsObj != null)
            {
                Destroy(m_CurrentInsObj);
            }
            yield return new WaitForEndOfFrame();
            // The options hold only IsLoad titles, so an option index can differ from the entry's
            // position in m_AssetList; the text is matched instead. If several entries share a
            // title, each is instantiated and only the last one is kept in m_CurrentInsObj.
            string title = m_DropDown.options[index].text;
            foreach (var item in m_AssetList)
            {
                if (item.TitleName == title)
                {
                    m_CurrentInsObj = Instantiate(item.Prefab);
                    m_CurrentInsObj.transform.localPosition = Vector3.zero;
                }
            }
        }
        void _LoadAssetByScene(int indexDP)
        {
            // Scene entries are also found by title text. Every entry with a matching title
            // triggers a LoadScene call.
            var title = m_DropDown.options[indexDP].text;
            foreach (var item in m_Scenes)
            {
                if (title == item.TitleName)
                {
                    SceneManager.LoadScene(item.SceneName);
                }

            }
        }
        public void CloseBtn(GameObject quitPanel)
        {
            // Destroy takes effect at the end of the frame, so m_CurrentInsObj still compares
            // non-null in the check below and the quit panel stays hidden on this press. The next
            // press, with nothing shown, opens it. Resetting to option 0 without notifying avoids
            // starting a new load.
            if (m_CurrentInsObj != null)
            {
                Destroy(m_CurrentInsObj);
                m_DropDown.SetValueWithoutNotify(0);
            }
            if (m_CurrentInsObj == null)
            {
                quitPanel.SetActive(true);
            }
        }
        public void QuitApp()
        {
            Application.Quit();
        }
    }
}
