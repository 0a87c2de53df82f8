/*
 * Handles clicks on a hotspot that opens either a picture panel or a video panel. Objects tagged
 * Particulars first play narration named after the object, and the camera can move to
 * CameraVector3; each click then flips isPictureText. When the flag turns on for a 图片 hotspot, it
 * fills the picture panel from PictureSprite, resets HotspotManage and then opens entry
 * OnHotspotInt, shows the TextMeshPro mask and, if enabled, the content text. A 视频 hotspot only
 * opens the video panel. When the flag turns off, the mask is hidden and audio stops, and the two
 * close methods reset the flag so the next click opens the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace King.DistributionOfWorldPopulation
{
    public class HotspotControl : MonoBehaviour
    {
        public enum MyEnum
        {
            图片,
            视频,
        }
        [Header("相机是否聚焦"),SerializeField]
        public bool CameraBool;
        [Header("相机聚焦位置"),SerializeField]
        private Vector3 CameraVector3;
        [Header("选择类型"), SerializeField]
        public MyEnum type;
        [Header("图片"),SerializeField]
        private GameObject picture;
        [Header("当前图片"),SerializeField]
        private Image pictureImage;
        [Header("要替换图片"),SerializeField]
        private Sprite PictureSprite;
        [Header("图片文本"),SerializeField]
        private Text PictureText;
        [Header("是否开启内容文本"),SerializeField]
        private bool ContentBool;
        [Header("图片内容"),SerializeField]
        private Text ContentText;
        [Header("要显示的内容"),SerializeField]
        private string ContentString;
        [Header("当前TextMeshPro"),SerializeField]
        private TMPro.TextMeshPro m_textPor;

        [Header("视频UI"),SerializeField]
        private GameObject Video;
        public bool isPictureText;

        [Header("热点计数"),SerializeField]
        private int OnHotspotInt;
        
        void Start()
        {
            
        }

        private void OnMouseUpAsButton()
        {
            if (gameObject.tag == "Particulars")
            {
                AudioTextControl.Ins.Play(gameObject.name,"");;
            }
            if (CameraBool)
            {
                CameraInteractionControl.Ins.SetCameraPos(CameraVector3, false);
            }
            // The flag flips on every click for both types, so a second click on an open video
            // hotspot falls through to the final else branch.
            isPictureText = !isPictureText;
            if (isPictureText && type == MyEnum.图片)
            {
                picture.SetActive(true);
                pictureImage.sprite = PictureSprite;
                // The caption is taken from the sprite's asset name.
                PictureText.text = PictureSprite.name;
                    
                HotspotManage.ins.OnHotspotClose();
                HotspotManage.ins.OnHotspot(OnHotspotInt);
                    
                TMPMaskControl.Ins.ShowMask(isPictureText,m_textPor,Vector3.zero);
                if (ContentBool)
                {
                    ContentText.text = ContentString;
                }
            }
            else if (isPictureText && type == MyEnum.视频)
            {
                Video.SetActive(true);
            }
            else
            {
                // This branch runs whenever the flag has just turned off, whatever the type, so
                // ShowMask receives false here.
                TMPMaskControl.Ins.ShowMask(isPictureText,m_textPor,Vector3.zero);
                AudioTextControl.Ins.Stop();
            }
        }

        public void OnClosePicture()
        {
            picture.SetActive(false);
            isPictureText = false;
        }

        public void OnCloseVideo()
        {
            Video.SetActive(false);
            isPictureText = false;
        }
    }
}
