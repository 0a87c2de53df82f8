/*
 * Listens for changes to the 亚欧大陆 topic and plays narration named after it; when that topic turns
 * off, the Play call is followed at once by Stop.
 */
using UnityEngine;

namespace King.Eurasia
{
    public class EurasiaToggleEvent : MonoBehaviour
    {
        void Start()
        {
            TheMenuManagement.ins.MyTheMenuEvent += OnTheMenuEvent;
        }

        private void OnTheMenuEvent(EnumManage.TheMenuEnum type, bool isup)
        {
            if (type == EnumManage.TheMenuEnum.亚欧大陆)
            {
                AudioTextControl.Ins.Play(type.ToString(),"");
                if (!isup)
                {
                    AudioTextControl.Ins.Stop();
                }
            }
        }
    }
}
