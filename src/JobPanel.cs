/*
 * Collects a job and a grade from two toggle groups and saves them to the user's cloud record.
 * Each toggle handler sets its value to the toggle's tag when on, or to empty when off, and
 * recolors the toggle's second child image. Both setters enable submit only while both values are
 * set. Confirm writes grade, job and a platform placeholder to the existing record, and only on
 * success calls WechatPanel.CloudBaseLoginSuccess.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class JobPanel : MonoBehaviour
{
    [SerializeField] private Button m_SumitBtn;


    private bool m_IsSelectJob;
    private bool m_IsSelectGrade;
    [SerializeField] private Color m_IsOnColor;
    [SerializeField] private Color m_IsOffColor;

    private void Start()
    {
        // Both values start as empty, so submit stays off until each group has a choice.
        m_SumitBtn.interactable = false;
    }
    private JobGradeEvent.JobGradeEnum m_Job = JobGradeEvent.JobGradeEnum.empty;
    public JobGradeEvent.JobGradeEnum Job
    {
        get
        {
            return m_Job;
        }
        set
        {
            m_Job = value;
            // Both setters run the same check, so the order of choosing job and grade does not
            // matter.
            if (m_Grade != JobGradeEvent.JobGradeEnum.empty && m_Job != JobGradeEvent.JobGradeEnum.empty)
            {
                m_SumitBtn.interactable = true;
            }
            else
            {
                m_SumitBtn.interactable = false;
            }
        }
    }


    private JobGradeEvent.JobGradeEnum m_Grade = JobGradeEvent.JobGradeEnum.empty;
    public JobGradeEvent.JobGradeEnum Grade
    {
        get
        {
            return m_Grade;
        }
        set
        {
            m_Grade = value;
            if (m_Grade != JobGradeEvent.JobGradeEnum.empty && m_Job != JobGradeEvent.JobGradeEnum.empty)
            {
                m_SumitBtn.interactable = true;
            }
            else
            {
                m_SumitBtn.interactable = false;
            }
        }
    }

    public void SelectJobToggleClicked(Toggle toggle)
    {
        if (toggle.isOn)
        {
            Job = toggle.GetComponent<JobGradeEvent>().JobGradeType;
        }
        else
        {
            Job = JobGradeEvent.JobGradeEnum.empty;
        }
        // The toggle needs at least two children, and the second carries an Image.
        toggle.transform.GetChild(1).GetComponent<Image>().color = toggle.isOn ? m_IsOnColor : m_IsOffColor;
    }


    public void SelectGradeToggleClicked(Toggle toggle)
    {
        if (toggle.isOn)
        {
            Grade = toggle.GetComponent<JobGradeEvent>().JobGradeType;
        }
        else
        {
            Grade = JobGradeEvent.JobGradeEnum.empty;
        }
        toggle.transform.GetChild(1).GetComponent<Image>().color = toggle.isOn ? m_IsOnColor : m_IsOffColor;
    }

    async Task<bool> _SyncJobGradeData()
    {
        string userId = UserManager.Ins.UserId;
        // The record must already exist; otherwise the method returns false without creating one.
        if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.IsCheckRecord(CloudBaseDataBaseManager.DBCollectionEnum.user, userId))
        {
            // Enum names go in as text, such as "高一"; the platform placeholder is replaced when
            // HomePanelManager.LoginSuccessSetPlatform runs.
            var reData = new
            {
                grade = m_Grade.ToString(),
                job = m_Job.ToString(),
                platform = "待处理",
            };
            if (await CloudBaseManager.Ins.CloudBaseDataBaseManager.UpdateData(CloudBaseDataBaseManager.DBCollectionEnum.user, userId, reData))
            {
                Debug.Log("同步数据，年级 成功");
                return true;
            }
            else
            {
                Debug.Log("同步数据，年级 失败");
                return false;
            }
        }
        else
        {
            Debug.Log("没有对应的数据字段");
            return false;
        }

    }

    public async void SelectJobConfirmClicked()
    {
        // Repeats the submit button's rule for calls that do not come through the button.
        if (m_Grade == JobGradeEvent.JobGradeEnum.empty || m_Job == JobGradeEvent.JobGradeEnum.empty)
        {
            return;
        }
        if (await _SyncJobGradeData() == true)
        {
            UnityEngine.Object.FindObjectOfType<WechatPanel>().CloudBaseLoginSuccess();
        }

    }
}
