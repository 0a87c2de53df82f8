/*
 * Plays a video from a path or URL with a single player object. The first OpenVideoFile call loads
 * the "Video/VideoPlayer" prefab from Resources and instantiates it. Later calls reuse the same
 * MediaPlayer. OnDestroy removes the instance and asks Unity to unload assets that are no longer
 * referenced.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RenderHeads.Media.AVProVideo.Demos
{
    public class VCRPlay : MonoBehaviour
    {
        public static VCRPlay Ins;

        private Object m_ResPlayerObj;
        private GameObject m_PlayerInstance;
        private MediaPlayer m_MediaPlayer;

        void Awake()
        {
            Ins = this;

        }

        public void OpenVideoFile(string url)
        {
            
            if (m_MediaPlayer == null)
            {
                m_ResPlayerObj = Resources.Load<GameObject>("Video/VideoPlayer");
                m_PlayerInstance = Instantiate(m_ResPlayerObj) as GameObject;
                m_MediaPlayer = m_PlayerInstance.GetComponentInChildren<MediaPlayer>();
            }
            // The path is opened as an absolute path or URL with auto-play on, and Play is then
            // called explicitly as well.
            m_MediaPlayer.OpenMedia(MediaPathType.AbsolutePathOrURL, url, true);
            m_MediaPlayer.Control.Play();
            
        }

        void OnDestroy()
        {
            Destroy(m_PlayerInstance);
            // Dropping the prefab reference lets UnloadUnusedAssets free it.
            m_ResPlayerObj = null;
            Resources.UnloadUnusedAssets();
        }

    }
}
