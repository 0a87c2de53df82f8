/*
 * Writes a texture as a PNG into a Photos folder under persistentDataPath, named by the current
 * time to the millisecond. PopPanel tells the user the outcome.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 保存图片到相册: the album is the Photos folder in the app's data folder
/// </summary>
public class SaveImageManager : MonoBehaviour
{
    public static SaveImageManager Ins;

    private void Awake()
    {
        Ins = this;
    }

    public void SaveImage(Texture2D texture)
    {
        if (texture == null)
        {
            PopPanel.Ins.PopInfo("图片保存失败");
            return;
        }
        string folder = Path.Combine(Application.persistentDataPath, "Photos");
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".png");
        // EncodeToPNG needs a readable texture. A write error throws out of this method before the
        // success tip is shown.
        File.WriteAllBytes(path, texture.EncodeToPNG());
        Debug.Log("图片已保存 " + path);
        PopPanel.Ins.PopInfo("图片已保存到相册");
    }
}
