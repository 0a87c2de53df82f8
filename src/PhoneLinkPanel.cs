/*
 * Links a phone number to the signed-in identity by SMS code. OnSmsCodeClicked prefixes the digits
 * with +86, validates them and requests a code. On success, OnCodeResult stores the verification
 * id and starts a 60-second countdown. A coroutine lowers m_CodeCountDown once per second, while
 * Update shows the count on the send button and re-enables the button when it reaches zero.
 * LinkPhone then sends the typed code together with the stored verification id.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.PlayerIdentity.UI;
using UnityEngine.PlayerIdentity;
using UnityEngine.UI;

public class PhoneLinkPanel : MonoBehaviour
{
    [SerializeField] private Button m_SmsCodeBtn;
    [SerializeField] private InputField m_SmsCodeInputField;

    public string PhoneNumber;
    private bool m_IsLinkPhone;
    private string _verificationId;
    /// <summary>
    /// Starts at 0, so the first Update sets the button's idle text and moves the value to -1;
    /// above zero it is the seconds left.
    /// </summary>
    int m_CodeCountDown; //验证码倒数时间
    Text m_SmsCodeBtnText;
    private void Start()
    {
        m_SmsCodeBtnText = m_SmsCodeBtn.GetComponentInChildren<Text>();
        _SmsCodeBtnAnim(true);
    }
    //--------------LinkPhone
    public bool IsLinkPhone
    {
        get { return m_IsLinkPhone; }
        set { m_IsLinkPhone = value; }
    }
    public void OnLinkPhoneSmsCodeError()
    {
        var error = PlayerIdentityManager.Current.error;
        Debug.Log(error.message + ".................");
        // A non-empty error message counts as a failed verification; the message is also logged.
        if (error.message.Length != 0) //验证失败
        {
            PopPanel.Ins.PopInfo("验证失败", 1.0f);
        }
    }

    /// <summary>
    /// 绑定手机
    /// </summary>
    public void LinkPhone()
    {
        string smsCode = m_SmsCodeInputField.text;
        if (smsCode.Length == 0)
        {
            PopPanel.Ins.PopInfo("未输入验证码", 1.0f);
            return;
        }

        if (FormValidator.IsValidSmsCode(smsCode))
        {
            // _verificationId is null until a code request succeeds.
            PlayerIdentityManager.Current.LinkSmsCode(smsCode, _verificationId, null);
        }
        else
        {
            PopPanel.Ins.PopInfo("验证码格式错误", 1.0f);
        }
    }
    /// <summary>
    /// 动画效果
    /// </summary>
    private void _SmsCodeBtnAnim(bool isExp)
    {
    }
    /// <summary>
    /// 获取短信验证
    /// </summary>
    /// <param name="inputField"></param>
    public void OnSmsCodeClicked(InputField inputField)
    {
        if (inputField.text.Length == 0)
        {
            PopPanel.Ins.PopInfo("未输入手机号", 1.0f);
            return;  //未输入手机号
        }

        // Example: input 123 becomes +86123, and that full string is what gets validated and
        // stored in PhoneNumber.
        string phoneNumber = $"+86{inputField.text}";
        PhoneNumber = phoneNumber;
        if (FormValidator.IsValidPhoneNumber(phoneNumber))
        {
            PlayerIdentityManager.Current.RequestSmsCode(phoneNumber, OnCodeResult);
        }
        else
        {
            PopPanel.Ins.PopInfo("手机号格式有误", 1.0f);
        }
    }

    private void OnCodeResult(PlayerIdentityBackendSubsystem.CreateSmsCodeCallbackArgs args)
    {
        // Cleared first so a failed resend leaves no id from an earlier request.
        _verificationId = null;
        if (args.error == null) //验证码发送成功
        {
            StartSmsCodeCountDown();
            _verificationId = args.verificationId;
            Debug.Log(_verificationId);
        }
        else
        {
            PopPanel.Ins.PopInfo("验证码发送失败", 1.0f);
        }
    }

    /// <summary>
    /// 发送验证码倒计时
    /// </summary>
    private void StartSmsCodeCountDown()
    {
        if (m_SmsCodeBtn.IsInteractable())
        {
            m_SmsCodeBtn.interactable = false;
        }
        m_CodeCountDown = 60;
        _SmsCodeBtnAnim(false);
        // The coroutine, started by name, does the counting; Update only displays the value.
        StartCoroutine("RefreshNextCodeTime");
    }
    /// <summary>
    /// 是否可以再次发送验证码
    /// </summary>
    private bool IsCodeSendable()
    {
        return m_CodeCountDown <= 0;
    }
    private void Update()
    {
        if (m_CodeCountDown == 0)
        {
            m_SmsCodeBtnText.text = "发送";
            // Moving to -1 makes this branch run once per countdown instead of every frame.
            m_CodeCountDown = -1;
            if (!m_SmsCodeBtn.IsInteractable())
            {
                m_SmsCodeBtn.interactable = true;
            }
            _SmsCodeBtnAnim(true);
        }
        else if (0 < m_CodeCountDown)
        {
            m_SmsCodeBtnText.text = $"{m_CodeCountDown}";
        }
    }

    /// <summary>
    /// 刷新下一次获取验证码倒计时
    /// </summary>
    /// <returns></returns>
    IEnumerator RefreshNextCodeTime()
    {
        // Trace: from 60 the loop waits a second before each decrement and reaches 0 after 60
        // seconds, then runs once more to -1 and stops; Update sees the 0 during that final
        // second.
        while (m_CodeCountDown >= 0)
        {
            yield return new WaitForSeconds(1);
            m_CodeCountDown--;
        }
    }
}
