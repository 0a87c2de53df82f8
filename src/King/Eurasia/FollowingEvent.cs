/*
 * Listens to the Eurasia menu event and reacts only to the 以下 topic. It plays the 200米以下
 * narration, shows or hides FollowingObj and fades in map layer 1; when the topic turns off, it
 * returns to layer 0 and stops the audio. Any other topic hides FollowingObj.
 */
using UnityEngine;

namespace King.Eurasia
{
    public class FollowingEvent : MonoBehaviour
    {
        [Header("200米以下"),SerializeField]
        private GameObject FollowingObj;
        void Start()
        {
            TheMenuManagement.ins.MyTheMenuEvent += OnTheMenuEvent;
        }

        private void OnTheMenuEvent(EnumManage.TheMenuEnum Type, bool isup)
        {
            if (Type == EnumManage.TheMenuEnum.以下)
            {
                AudioTextControl.Ins.Play("200米以下", "");
                FollowingObj.SetActive(isup);
                TheMenuManagement.ins.OpenMap(1);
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
