/*
 * At Start, awaits the sprite shared by LoadQRCodeManager and puts it on this object's Image; if
 * no LoadQRCodeManager instance exists yet, the image is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadQRCodeEvent : MonoBehaviour
{
    private string QRCodeURl = "https://cdn.example/QR Code/运营二维码.png";

    private void Start()
    {
        LoadSp();
    }

    public async void LoadSp()
    {
        if (LoadQRCodeManager.Ins)
        {
            Sprite sprite = await LoadQRCodeManager.Ins.QRCodeSP;
            this.GetComponent<Image>().sprite = sprite;
        }
    }

    private void Update()
    {

    }
}
