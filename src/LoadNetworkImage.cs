/*
 * Downloads an image from a URL and shows it as the sprite of the Image on this object. With
 * m_IsCustom set, Start loads m_URL; otherwise callers pass a URL to LoadNetImage. The download
 * runs as a coroutine, so it needs an active object and stops when the application quits.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LoadNetworkImage : MonoBehaviour
{
    [SerializeField]
    bool m_IsCustom;
    [SerializeField]
    string m_URL;

    void Start()
    {
        if(m_IsCustom)
        {
            LoadNetImage(m_URL);
        }
    }

    public void LoadNetImage(string netImageUrl)
    {
        // Starting a coroutine on an inactive object fails, so an inactive object skips the
        // request with no retry.
        if (gameObject.activeSelf)
        {
            StartCoroutine(_DownSprite(netImageUrl));
        }
    }

    IEnumerator _DownSprite(string netImageUrl)
    {
        //使用框架中下载图片的方式之一
        UnityWebRequest request = new UnityWebRequest(netImageUrl);
        // The true argument keeps the downloaded texture readable.
        DownloadHandlerTexture textureHandler = new DownloadHandlerTexture(true);
        request.downloadHandler = textureHandler;
        yield return request.SendWebRequest();

        int textureWidth = 500;
        int textureHeight = 500;

        //加载图片
        if (!request.isNetworkError)
        {
            Texture2D texture = new Texture2D(textureWidth, textureHeight);
            texture = textureHandler.texture;
            // The rect spans the whole texture, so an 800×600 download gives an 800×600 sprite,
            // centred by the 0.5, 0.5 pivot.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            transform.GetComponent<Image>().sprite = sprite;
        }
        // Reached whether or not the request succeeded, so the request is always released.
        request.Dispose();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
    }
}
