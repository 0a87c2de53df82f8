/*
 * Lets a UI slider scrub and auto-play one clip on m_Obj's legacy Animation component. The
 * slider's 0..1 value is mapped to clip time; the clip itself is held at speed 0, so only the
 * slider moves it. Playback is a DOTween tween that drives the slider value to 1 over the
 * remaining clip time. The play button toggles that tween, and reaching the end while playing
 * resets to 0 and starts again, so play mode loops. Drag handlers pause and resume the tween
 * through IsDrag.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnimationSliderControl : MonoBehaviour
{
    [SerializeField] GameObject m_Obj;

    [SerializeField] Slider m_Slider;

    float animLength;

    public string ANIM_NAME = "Take 001";

    [SerializeField] Button m_PlayBtn;
    [SerializeField] List<Sprite> m_PlayStopSp = new List<Sprite>();
    bool m_IsPlay = false;

    private void OnGUI()
    {
    }

    public GameObject Obj { get => m_Obj; set => m_Obj = value; }
    /// <summary>
    /// False pauses the slider tween; true resumes it from the current value, but only while in
    /// play mode.
    /// </summary>
    public bool IsDrag
    {
        set
        {
            if (!value)
            {
                m_Slider.DOPause();
            }
            else
            {
                if (m_IsPlay)
                {
                    // Resumes over only the remaining time so the speed matches the clip, e.g.
                    // animLength 4 s at value 0.25 gives a 3 s tween to 1.
                    m_Slider.DOValue(1, animLength - animLength * m_Slider.value);
                }
            }
        }
    }

    void Start()
    {
        Init();
    }
    public void Init()
    {
        // Reads the clip length once; all slider-to-time math below depends on it.
        animLength = m_Obj.GetComponent<Animation>()[ANIM_NAME].length;
        m_Slider.onValueChanged.AddListener(delegate (float value)
        {
            // In play mode, hitting the end calls OnEnable, which resets to 0 and re-invokes the
            // button to restart: this is the loop.
            if (m_IsPlay && value == 1)
            {
                OnEnable();
            }
            PlaySliderAnimation(m_Obj, value * animLength);
        }
        );
        //初始化锁定播放暂停
        m_PlayBtn.onClick.AddListener(() =>
        {
            // The pause happens in both branches so that two tweens never drive the slider at
            // once.
            if (m_IsPlay)
            {
                m_Slider.DOPause();
                m_PlayBtn.transform.GetChild(0).GetComponent<Image>().sprite = m_PlayStopSp[0];
            }
            else
            {
                m_Slider.DOPause();
                m_Slider.DOValue(1, animLength - animLength * m_Slider.value);
                m_PlayBtn.transform.GetChild(0).GetComponent<Image>().sprite = m_PlayStopSp[1];
            }
            // The flag flips after the branch, so each branch runs on the state before the click.
            m_IsPlay = !m_IsPlay;
        });

        // m_IsPlay starts false, so this simulated click starts playback and leaves play mode on.
        m_PlayBtn.onClick.Invoke();
    }

    /// <summary>
    /// Also runs as Unity's enable callback. On the first enable it runs before Start, so the
    /// listeners added in Init are not yet attached.
    /// </summary>
    public void OnEnable()
    {
        m_Slider.DOPause();
        m_Slider.value = 0;
        // The flag is cleared so that the following click always lands in the start-playing
        // branch.
        m_IsPlay = false;
        m_PlayBtn.onClick.Invoke();
    }

    /// <summary>
    /// 播放Slider关联动画
    /// </summary>
    /// <param name="mainObject">运动物体</param>
    /// <param name="times">播放times秒的动画</param>
    public void PlaySliderAnimation(GameObject mainObject, float times)
    {
        // Starts the clip only if nothing is playing; setting the time is what selects the pose.
        if (!mainObject.GetComponent<Animation>().isPlaying)
        {
            mainObject.GetComponent<Animation>().Play(ANIM_NAME);
        }
        mainObject.GetComponent<Animation>()[ANIM_NAME].time = times;
        // Speed 0 freezes the clip at the set time, so it does not run ahead of the slider.
        mainObject.GetComponent<Animation>()[ANIM_NAME].speed = 0;
    }
}
