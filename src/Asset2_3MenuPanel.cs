/*
 * Shows and hides groups of scene objects and outline flashes in response to menu controls, and
 * plays voice lines with the Asset2_3 text set. Relihuanliu shows or hides one of three object
 * lists, chosen by step. RelihuanliuSpanw hides all three lists and the Degnyamian objects, and
 * then runs or stops the main animator together with the spawn list. The step path always switches
 * the main animator off, and only the spawn path turns it back on.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class Asset2_3MenuPanel : AssetVoiceManager
{
    [SerializeField] private Animator m_Animation;
    private bool m_IsShowDengyamian;
    [SerializeField] private List<GameObject> m_DegnyamianList = new List<GameObject>();
    [SerializeField] private List<GameObject> m_RelihuanliuListA = new List<GameObject>();
    [SerializeField] private List<GameObject> m_RelihuanliuListB = new List<GameObject>();
    [SerializeField] private List<GameObject> m_RelihuanliuListC = new List<GameObject>();

    [SerializeField] private List<GameObject> m_OtherRelihuanliuList = new List<GameObject>();

    [SerializeField] private List<GameObject> m_RelihuanliuSpanwList = new List<GameObject>();
    [SerializeField] private List<GameObject> m_qiya3DTextList = new List<GameObject>();
    [SerializeField] private Animator m_MainAnim;
    [SerializeField] private SkinnedMeshRenderer m_PianUp;
    [SerializeField] private SkinnedMeshRenderer m_PianDown;
    private bool m_IsShowQiyaText;

    public void PlayAnim(string animName)
    {
        // Restarts the "Take 001" state on layer 0 from normalized time 0.
        m_Animation.Play("Take 001", 0, 0);
    }


    public override void PlayVoice(string key)
    {
        OpenVoicePanel(VoiceTextInfo.Asset2_3, key);
    }

    public void DengyamianClicked()
    {
        // Each call flips the flag, so the flash on the Degnyamian objects alternates between on
        // and off; objects without OutLineAnim are skipped.
        m_IsShowDengyamian = !m_IsShowDengyamian;

        foreach (var item in m_DegnyamianList)
        {
            if (item.GetComponent<OutLineAnim>() != null)
            {
                item.GetComponent<OutLineAnim>().PlayFlashAnim(m_IsShowDengyamian);
            }
        }
    }

    public void RelihuanliuUP(bool isOn)
    {
        Relihuanliu(0, isOn);
    }

    public void RelihuanliuDown(bool isOn)
    {
        Relihuanliu(1, isOn);
    }

    public void RelihuanliuHor(bool isOn)
    {
        Relihuanliu(2, isOn);
    }

    /// <summary>
    /// step 0, 1 and 2 select lists A, B and C. -1 or any other value only does the shared part: it
    /// stops the main animator and hides the other list.
    /// </summary>
    public void Relihuanliu(int step, bool isShow)
    {
        m_MainAnim.enabled = false;
        foreach (var item in m_OtherRelihuanliuList)
        {
            item.SetActive(false);
        }

        switch (step)
        {
            case -1:

                break;
            case 0:
                foreach (var item in m_RelihuanliuListA)
                {
                    item.SetActive(isShow);
                }

                break;
            case 1:
                foreach (var item in m_RelihuanliuListB)
                {
                    item.SetActive(isShow);
                }

                break;
            case 2:
                foreach (var item in m_RelihuanliuListC)
                {
                    item.SetActive(isShow);
                }
                // Sets blend shape 0 of both meshes to 75; hiding list C later leaves this weight
                // in place.
                m_PianUp.SetBlendShapeWeight(0, 75);
                m_PianDown.SetBlendShapeWeight(0, 75);
                break;
        }
    }

    public void RelihuanliuSpanw(bool isOn)
    {
        // The camera flash instance may be absent, so it is checked before use.
        if (OutLineAnimCameraControl.Ins)
        {
            OutLineAnimCameraControl.Ins.Flash(false);
        }

        foreach (var item in m_RelihuanliuListA)
        {
            item.SetActive(false);
        }

        foreach (var item in m_RelihuanliuListB)
        {
            item.SetActive(false);
        }

        foreach (var item in m_RelihuanliuListC)
        {
            item.SetActive(false);
        }

        foreach (var item in m_DegnyamianList)
        {
            item.SetActive(false);
        }

        if (!isOn)
        {
            m_MainAnim.enabled = false;
            foreach (var item in m_RelihuanliuSpanwList)
            {
                item.SetActive(false);
            }
        }
        else
        {
            m_MainAnim.enabled = true;
            // Replays from the start (layer 0, time 0) each time this mode is switched on.
            m_MainAnim.Play("Take 001", 0, 0);
            foreach (var item in m_RelihuanliuSpanwList)
            {
                item.SetActive(true);
            }
        }
    }

    public void QiyaBtnClicked()
    {
        m_IsShowQiyaText = !m_IsShowQiyaText;

        foreach (var item in m_qiya3DTextList)
        {
        }
    }
}
