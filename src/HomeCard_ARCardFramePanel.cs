/*
 * Fills one AR home card from an InfoItem. Clicking the card opens the AR panel and hands it the
 * item title as the asset to pop. Titles and chapter text are set only for assigned fields. When
 * an Image is assigned, the sprite is loaded through Addressables under loadName plus ".png", and
 * only after that step does the card fade in and accept clicks.
 */
using DG.Tweening;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.UI;
using static ARAssetManager;

public class HomeCard_ARCardFramePanel : MonoBehaviour
{
    [SerializeField] private Image m_Image;
    [SerializeField] private Text m_TitleText;
    [SerializeField] private Text m_PresentationText;
    public UnityEvent OnClickEvent;
    public async void SetCard(InfoItem info)
    {
        // A listener is added on each call, so calling SetCard twice makes one click run twice.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            ARPartControl.Ins.OpenARPanel();
            ARPanel.Ins.PopAssetName = info.titleName;
        });

        if (m_TitleText != null)
        {
            m_TitleText.text = info.titleName;
        }
        if (m_PresentationText != null)
        {
            m_PresentationText.text = info.chapter;
        }
        if (m_Image != null)
        {
            string imageAddr = info.loadName + ".png";
            var loader = Addressables.LoadResourceLocationsAsync(imageAddr);
            await loader.Task;
            // The location lookup keeps an address with no locations from being loaded; in that
            // case the image keeps its current sprite but is still enabled.
            if (loader.Result.Count != 0)
            {
                var handle = Addressables.LoadAssetAsync<Sprite>(imageAddr);
                await handle.Task;
                m_Image.sprite = handle.Result;
            }
            m_Image.enabled = true;
            GetComponent<CanvasGroup>().DOFade(1, 0.3f);
            GetComponent<CanvasGroup>().interactable = true;
            GetComponent<CanvasGroup>().blocksRaycasts = true;

        }
    }
}
