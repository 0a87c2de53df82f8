/*
 * Fills a notice detail panel from the CallBoardCardInfo assigned before Start runs, and opens the
 * shared QR code panel on request.
 */
using UnityEngine;
using UnityEngine.UI;
public class CallBoardDetailsPanel : MonoBehaviour
{
    public CloudBaseCallBoardManager.CallBoardCardInfo CallBoardCardInfo;

    [SerializeField]
    private Text m_TitleText;
    [SerializeField]
    private Text m_DateText;
    [SerializeField]
    private Image m_MainImage;
    [SerializeField]
    private Text m_BodyText;

    void Start()
    {
        m_TitleText.text = CallBoardCardInfo.title;
        m_DateText.text = CallBoardCardInfo.date.ToString();
        // Turns literal backslash-n sequences in the stored body into real line breaks.
        m_BodyText.text = CallBoardCardInfo.body.Replace("\\n", "\n");

        CallBoardCardInfo.header_image.Contains("null");
    }
    public void ShowQRCodePanel()
    {
        QRCodePanelControl.Ins.ShowPanel(true);
    }
}
