/*
 * Drives a UI panel of toggles, each bound to a list of scene objects that it shows or hides, plus
 * two toggles that control one shared animated object. Start wires each toggle's onValueChanged to
 * SetActive on its objects and then resets every toggle to off. OnEnable repeats that reset, and
 * OnDisable pushes a fixed visibility state through the same listeners. Toggle slides the panel
 * between a y offset of -500 and 0 with DOTween. The two bool properties and their click handlers
 * follow one rule: the shared object is hidden only when both flags end up false.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using Framework;
using DG.Tweening;
using UnityEngine.UI;
using Lean.Touch;
using UnityEngine.UI.Extensions;
using System;

public class Asset3_1ManyTogglePanel : MonoBehaviour
{
    /// <summary>
    /// Serialized pairing of one toggle with the objects its value shows or hides.
    /// </summary>
    [Serializable]
    public class ObjToggles
    {
        public Toggle toggle;
        public List<GameObject> objList;
    }
    [SerializeField]
    private List<ObjToggles> m_ObjToggleList = new List<ObjToggles>();
    private RectTransform m_RectTrans;
    /// <summary>
    /// Holds the last requested visibility, so Toggle returns early when asked for the state it
    /// already has and does not restart the tween.
    /// </summary>
    private bool m_IsOn;
    private bool m_IsJiangshui;
    private bool m_IsShuiqishusong;
    [SerializeField]
    private GameObject m_ShuiqiShusongObj;

    void Start()
    {
        // Listeners are added before the reset below, so that invoking onValueChanged(false)
        // actually reaches the bound objects.
        _ManyToggleEvent();
        OnEnable();
    }
    public void OnEnable()
    {
        foreach (var item in m_ObjToggleList)
        {
            item.toggle.isOn = false;
            // Setting isOn to false fires no event when the toggle is already off, so the event is
            // invoked explicitly to push the hidden state to the objects.
            item.toggle.onValueChanged.Invoke(false);
        }
    }
    public void Toggle(bool isOn)
    {
        if (m_IsOn == isOn)
        {
            return;
        }
        m_IsOn = isOn;
        if(m_RectTrans == null)
        {
            m_RectTrans = GetComponent<RectTransform>();
        }
        // Pauses any running tween on this RectTransform so that a reversal mid-slide does not
        // compete with the earlier tween.
        m_RectTrans.DOPause();
        if (isOn)
        {
            gameObject.SetActive(true);
            m_RectTrans.anchoredPosition = new Vector2(0, -500);
            // Snaps to y = -500 and eases up to 0 over 0.3 s with an OutBack overshoot.
            m_RectTrans.DOAnchorPos3DY(0, 0.3f).SetEase(Ease.OutBack);
        }
        else
        {
            m_RectTrans.anchoredPosition = new Vector2(0, 0);
            m_RectTrans.DOAnchorPos3DY(-500, 0.3f).SetEase(Ease.InBack).OnComplete(() =>
            {
                // Deactivation waits for the slide-out to finish, so the panel stays visible while
                // it moves.
                gameObject.SetActive(false);
            });
        }
    }
    public void OnDisable()
    {
        foreach (var item in m_ObjToggleList)
        {
            // Objects of the toggle with this exact name are hidden and objects of every other
            // toggle are shown. Only the listeners are invoked, so the toggles' isOn values stay
            // as they were.
            if (item.toggle.name == "地表径流_Toggle")
            {
                item.toggle.onValueChanged.Invoke(false);
            }
            else
            {
                item.toggle.onValueChanged.Invoke(true);
            }
        }
    }
    /// <summary>
    /// 让每个开关物品显示或隐藏的
    /// </summary>
    private void _ManyToggleEvent()
    {
        foreach (var objToggle in m_ObjToggleList)
        {
            // Each lambda captures its own objToggle from the foreach, so each listener drives
            // only its own list.
            objToggle.toggle.onValueChanged.AddListener((isOn) =>
            {
                foreach (var item in objToggle.objList)
                {
                    item.SetActive(isOn);
                }
            });
        }
    }
    /// <summary>
    /// 两者都为false时关闭水汽输送
    /// </summary>
    public bool IsJiangshui
    {
        get { return m_IsJiangshui; }
        set
        {
            // Reads the other flag's current value, so the shared object is turned off only when
            // both flags are false after this assignment; this setter never turns it on.
            if(IsShuiqishusong == false && value == false)
            {
                m_ShuiqiShusongObj.SetActive(false);
            }
            m_IsJiangshui = value;
        }
    }
    public bool IsShuiqishusong
    {
        get { return m_IsShuiqishusong; }
        set
        {
            if (IsJiangshui == false && value == false)
            {
                m_ShuiqiShusongObj.SetActive(false);
            }
            m_IsShuiqishusong = value;
        }
    }
    public void JiangshuiToggleClick(bool isOn)
    {
        IsJiangshui = isOn;
        if (isOn)
        {
            m_ShuiqiShusongObj.SetActive(true);
            // Starts the named clip 3 seconds into its timeline.
            m_ShuiqiShusongObj.GetComponent<Animation>()["海陆间循环-云降雨 循环"].time = 3f;
        }
    }
    public void ShuiqiShusongToggleClick(bool isOn)
    {
        IsShuiqishusong = isOn;
        if (isOn)
        {
            m_ShuiqiShusongObj.SetActive(true);
        }
        // Jumps the clip to 3 s. A speed of 0 when switched off freezes it on that frame, and the
        // object stays visible if IsJiangshui is still true.
        m_ShuiqiShusongObj.GetComponent<Animation>()["海陆间循环-云降雨 循环"].time = 3;
        m_ShuiqiShusongObj.GetComponent<Animation>()["海陆间循环-云降雨 循环"].speed = isOn ? 1 : 0;
    }
}
