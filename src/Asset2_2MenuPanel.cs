/*
 * Keeps at most one explanation object, one flashing outline and one shown object active at a
 * time, each by remembering the current one and switching it off before the next. It also drives
 * the earth animator's "layer" integer, and sets it to -2 whenever a listed toggle turns off.
 * Voice lines use the Asset2_2 text set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Asset2_2MenuPanel : AssetVoiceManager
{
    [SerializeField] List<Toggle> m_ToggleList = new List<Toggle>();
    private GameObject m_CurrentExpObj;
    private OutLineAnim m_CurrentOutLineAnim;

    private GameObject m_CurrentObj;

    [SerializeField]
    private Animator m_EarthAnimator;
    

    public void BtnClick(GameObject expObj)
    {
        if (expObj == null)
        {
            return;
        }

        if (m_CurrentExpObj!=null)
        {
            m_CurrentExpObj.SetActive(false);
        }

        // Clicking the object that is already shown hides it and clears the selection, so a second
        // click closes it.
        if (m_CurrentExpObj==expObj)
        {
            m_CurrentExpObj.SetActive(false);
            m_CurrentExpObj = null;
            return;
        }

        m_CurrentExpObj = expObj;
        m_CurrentExpObj.SetActive(true);
    }

    public void PlayOutLineAnim(OutLineAnim outlineAnim)
    {
        if (m_CurrentOutLineAnim!=null)
        {
            m_CurrentOutLineAnim.PlayFlashAnim(false);
        }
        m_CurrentOutLineAnim = outlineAnim;
        // outlineAnim must not be null, since it is used without a check.
        m_CurrentOutLineAnim.PlayFlashAnim(true);
    }

    public void ShowObj(GameObject obj)
    {
        if (m_CurrentObj!=null)
        {
            m_CurrentObj.SetActive(false);
        }

        m_CurrentObj = obj;
        // obj must not be null; any previous object has already been hidden above.
        m_CurrentObj.SetActive(true);
    }

    public void SetAnimator(int step)
    {
        m_EarthAnimator.SetInteger("layer", step);
    }

    public override void Start()
    {
        base.Start();
        foreach (var item in m_ToggleList)
        {
            item.onValueChanged.AddListener((isOn) =>
            {
                if (!isOn)
                {
                    SetAnimator(-2);
                }
            }
            );
        }
    }
    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_2, key);
    }

}
