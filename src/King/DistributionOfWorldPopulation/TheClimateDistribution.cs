/*
 * Switches the scene for one menu topic. OnInitalPageManagement hides the initial page objects
 * while a topic is on and shows them again when it is off. OnTheClimateDistribution shows or hides
 * the topic's own objects, moves the camera to pos and focusPos, and starts or stops narration
 * named after the topic. For every topic except 海陆 it also points the shared transparency slider
 * at TheCurrentEarth and sets it to 60%.
 */
using UnityEngine;

namespace King.DistributionOfWorldPopulation
{
    public class TheClimateDistribution : MonoBehaviour
    {
        public static TheClimateDistribution ins;
        [Header("初始化菜单管理"),SerializeField]
        private GameObject[] InitialPageManagement;
        [Header("当前菜单管理"),SerializeField]
        private GameObject[] CurrentControl;
        [Header("当前需要透明的地球"), SerializeField]
        private GameObject TheCurrentEarth;
        [Header("当前相机Y轴位置"),SerializeField]
        private Vector3 focusPos;
        [Header("当前相机位置"), SerializeField]
        private Vector3 pos;

        void Start()
        {
            // The static instance is assigned in Start, so other scripts can reach it only after
            // this Start has run.
            ins = this;
        }

        public void OnInitalPageManagement(bool isup)
        {
            for (int i = 0; i < InitialPageManagement.Length; i++)
            {
                InitialPageManagement[i].SetActive(isup ? false : true);
            }
        }
        
        public void OnTheClimateDistribution(bool isup, string name)
        {
            Debug.Log("name"+name);
            for (int i = 0; i < CurrentControl.Length; i++)
            {
                CurrentControl[i].SetActive(isup);
            }
            if (name!="海陆")
            {
                TransParencySlider.ins.m_TheObj = TheCurrentEarth;
                TransParencySlider.ins.m_TransParencySlider.value = 0.6f;
                TransParencySlider.ins.m_TransText.text = "60%";
                // The slider value, its label and dieX are all set to the same 0.6, which keeps
                // them in agreement.
                TransParencySlider.ins.dieX = 0.6f;
                CameraInteractionControl.Ins.SetCameraPos(pos,focusPos, false);
            }
            else
            {
                CameraInteractionControl.Ins.SetCameraPos(pos ,focusPos,false);
            }
            if (isup)
            {
                AudioTextControl.Ins.Play(name,"");
            }
            else
            {
                if (name == "尼罗河")
                {
                    CameraInteractionControl.Ins.SetCameraPos(new Vector3(-41.66664f, 14.06249f, 49),new Vector3(0,0,0),false);
                }
                AudioTextControl.Ins.Stop();
            }
        }
    }
}
