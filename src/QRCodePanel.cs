using UnityEngine;
using UnityEngine.UI;

public class QRCodePanel : MonoBehaviour
{
    /// <summary>
    /// 保存二维码图片
    /// </summary>
    public async void SaveImageToPhotos()
    {
        // The panel is destroyed only after the texture is awaited and handed to the save call.
        Texture2D texture = await LoadQRCodeManager.Ins.QRCodeTexture2D;
        // 保存图片 到相册
        SaveImageManager.Ins.SaveImage(texture);
        //保存完成后  释放Panel
        DisablePanel();
    }

    /// <summary>
    /// 释放Panel
    /// </summary>
    public void DisablePanel()
    {
        Destroy(gameObject);
    }
}
