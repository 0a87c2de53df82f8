/*
 * Switches a menu between an outer and an inner panel from two toggles, and highlights one object
 * at a time by flashing its outlines. Choosing the outer panel also clears every inner-list
 * toggle, collapses the expand toggle and closes the inner animations on the earth animation
 * control. After each switch the layout group stays off until the end of the frame, when a
 * coroutine turns it back on. ShowOutLine keeps the last highlighted object so the next call can
 * stop its flash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Asset1_2MenuPanel : MonoBehaviour
{
    [SerializeField] Toggle m_OutToggle;
    [SerializeField]
    GameObject m_OutPanel;

    [SerializeField] Toggle m_InToggle;
    [SerializeField]
    GameObject m_InPanel;

    [SerializeField]
    GameObject m_OutToggleList;

    [SerializeField]
    GameObject m_InToggleList;

    [SerializeField]
    Toggle m_ExpanedToggle;

    [SerializeField]
    EarthStructure_EarthAnimControl m_AnimControl;

    GameObject m_CurrentOutlineableObj;

    void Start()
    {
        m_OutToggle.onValueChanged.AddListener((isOn) =>
        {
            if (isOn)
            {
                SelectPanel(true);
                // Passing true includes inactive toggles, so toggles in hidden parts of the list
                // are cleared too.
                foreach (var item in m_InToggleList.GetComponentsInChildren<Toggle>(true))
                {
                    item.isOn = false;
                }
            }
        });

        m_InToggle.onValueChanged.AddListener((isOn) =>
        {
            if (isOn)
            {
                SelectPanel(false);
            }

        });

    }

    public void SelectPanel(bool isOut)
    {
        m_OutPanel.SetActive(isOut);
        m_InPanel.SetActive(!isOut);
        if (isOut)
        {
            // Invoking the event directly makes its listeners run even when the toggle is already
            // off, because setting isOn to its current value raises no event.
            m_ExpanedToggle.onValueChanged.Invoke(false);
            m_ExpanedToggle.isOn = false;
            m_AnimControl.CloseInAnim();
        }
        // Turning the layout group off here and back on after the frame ends makes it lay out
        // again with the newly active panel.
        if (GetComponent<HorizontalOrVerticalLayoutGroup>()!=null)
        {
            GetComponent<HorizontalOrVerticalLayoutGroup>().enabled = false;
        }
        StartCoroutine(waitEnable());
    }

    IEnumerator waitEnable()
    {
        yield return new WaitForEndOfFrame();
        if (GetComponent<HorizontalOrVerticalLayoutGroup>() != null)
        {
            GetComponent<HorizontalOrVerticalLayoutGroup>().enabled = true;
        }
    }

    public void ShowOutLine(GameObject obj)
    {
        if (m_CurrentOutlineableObj!=null )
        {
            
            foreach (var item in m_CurrentOutlineableObj.GetComponentsInChildren<EPOOutline.Outlinable>())
            {
                if (item.GetComponent<OutLineAnim>()!=null)
                {
                    item.GetComponent<OutLineAnim>().PlayFlashAnim(false);
                }
            }
        }

        // A null object only stops the old flash; the old reference is kept, so a later call stops
        // that flash again.
        if (obj==null)
        {
            return;
        }
        m_CurrentOutlineableObj = obj;
        foreach (var item in m_CurrentOutlineableObj.GetComponentsInChildren<EPOOutline.Outlinable>())
        {
            if (item.GetComponent<OutLineAnim>() != null)
            {
                item.GetComponent<OutLineAnim>().PlayFlashAnim(true);
            }
        }
    }

}
