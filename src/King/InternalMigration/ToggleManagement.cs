/*
 * Wires one timeline button. A click first moves the menu bar onto the button, then moves the
 * camera to a fixed point, and only once that camera move completes does it hand this button's
 * step, line fill and video path to TheMenuBarManagement.OnToggleControl.
 */
using cn.lean_utils;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;
using zCommon.zCore;
using zCommon.zFramework;
using zCommon.zGame;

namespace King.InternalMigration
{
    public class ToggleManagement : MonoBehaviour
    {
        [Header("当前toggle")]
        [SerializeField]
        int ToggleInt;
        [Header("线条值")]
        [SerializeField]
        float LineFloat;
        [Header("视频路径")]
        public MediaPlayer m_mediaPlayer;
        public string videoPath;
        // Start is called before the first frame update
        void Start()
        {
            GetComponent<Button>().onClick.AddListener(()=> {
                TheMenuBarManagement.ins.TheMenuBarPath(true, transform);
                CameraInteractionControl.Ins.SetCameraPos(new Vector3(-74.70892f, 41.35313f, 1.000007f))
                    .OnCompleted(delegate
                    {
                        TheMenuBarManagement.ins.OnToggleControl(ToggleInt, LineFloat, videoPath);
                    });
            });
        }
    }
}
