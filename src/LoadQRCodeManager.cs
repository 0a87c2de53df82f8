/*
 * Downloads the operations QR code image once and shares it. QRCodeTexture2D starts a coroutine
 * download on first read and hands every caller the same task. QRCodeSP wraps that task into a
 * single Sprite task. A failed download completes its pending task with null and clears the
 * source, so the next read starts a new download and a new sprite.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 运营二维码: downloaded once and served as a Texture2D and as a Sprite
/// </summary>
public class LoadQRCodeManager : MonoBehaviour
{
    public static LoadQRCodeManager Ins;
    /// <summary>
    /// 二维码地址, setting QRCODE_URL overrides it
    /// </summary>
    private const string c_DefaultURL = "https://cdn.example/QR Code/运营二维码.png";
    /// <summary>
    /// Null means no download is running or cached. A failed download sets it back to null.
    /// </summary>
    private TaskCompletionSource<Texture2D> m_TextureSource;
    private Task<Sprite> m_Sprite;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// The first read starts the download; a failed download gives null and is retried on the next read.
    /// </summary>
    public Task<Texture2D> QRCodeTexture2D
    {
        get
        {
            if (m_TextureSource == null)
            {
                m_TextureSource = new TaskCompletionSource<Texture2D>();
                // Dropping the old sprite task ties the sprite to this new download, so a null
                // sprite from an earlier failure is not served again.
                m_Sprite = null;
                // StartCoroutine needs this component on an active GameObject. The download
                // therefore runs on Unity's frame loop.
                StartCoroutine(_Download(m_TextureSource));
            }
            return m_TextureSource.Task;
        }
    }

    public Task<Sprite> QRCodeSP
    {
        get
        {
            // Reading the texture property first makes sure a download exists. After a failure,
            // that read also clears m_Sprite, so the check below builds a sprite for the fresh
            // download.
            Task<Texture2D> texture = QRCodeTexture2D;
            if (m_Sprite == null)
            {
                m_Sprite = _CreateSprite(texture);
            }
            return m_Sprite;
        }
    }

    private async Task<Sprite> _CreateSprite(Task<Texture2D> textureTask)
    {
        Texture2D texture = await textureTask;
        if (texture == null)
        {
            // A failed download yields a null sprite, and callers must expect it.
            return null;
        }
        // The rect covers the whole texture, for example 0,0 to 256,256 for a 256-pixel square,
        // and the pivot sits at the centre.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    private IEnumerator _Download(TaskCompletionSource<Texture2D> source)
    {
        string url = Environment.GetEnvironmentVariable("QRCODE_URL");
        if (string.IsNullOrEmpty(url))
        {
            url = c_DefaultURL;
        }
        UnityWebRequest request = new UnityWebRequest(url);
        // Passing true keeps the downloaded texture readable from script.
        DownloadHandlerTexture handler = new DownloadHandlerTexture(true);
        request.downloadHandler = handler;
        yield return request.SendWebRequest();
        Texture2D texture = request.isNetworkError ? null : handler.texture;
        if (texture == null)
        {
            Debug.Log("二维码下载失败 " + url);
            // Cleared before SetResult, so a continuation that reads the property again at once
            // already starts a fresh download.
            m_TextureSource = null;
        }
        // Completes the task this download was started for, even after the field was cleared, so
        // waiting callers get null instead of waiting forever.
        source.SetResult(texture);
    }
}
