/*
 * Listens to the Eurasia menu event and reacts only to the 以上 topic. It shows or hides
 * FollowingObj, fades in map layer 2 and plays the 500米以上 narration; when the topic turns off, it
 * switches back to layer 0 and stops the audio. Any other topic hides FollowingObj.
 */
using UnityEngine;

namespace King.Eurasia
{
    public class AboveEvent : MonoBehaviour
    {
        [Header("500米以上"),SerializeField]
        private GameObject FollowingObj;
        void Start()
        {
            TheMenuManagement.ins.MyTheMenuEvent += OnTheMenuEvent;
        }

        private void OnTheMenuEvent(EnumManage.TheMenuEnum Type, bool isup)
        {
            if (Type == EnumManage.TheMenuEnum.以上)
            {
                FollowingObj.SetActive(isup);
                TheMenuManagement.ins.OpenMap(2);
                AudioTextControl.Ins.Play("500米以上", "");
                if (!isup)
                {
                    TheMenuManagement.ins.OpenMap(0);
                    AudioTextControl.Ins.Stop();
                }
            }
            else
            {
                FollowingObj.SetActive(false);
            }
        }
    }
}
