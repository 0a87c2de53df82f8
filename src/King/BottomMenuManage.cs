/*
 * Keeps the most recently awakened instance in a static field. ButtonClick forwards a button name
 * and state to every ToggleEvent subscriber, and does nothing when there are none.
 */
using System;
using UnityEngine;

namespace King
{
    public class BottomMenuManage : MonoBehaviour
    {
        public static BottomMenuManage ins;

        public event Action<string,bool> ToggleEvent;
        void Awake()
        {
            ins = this;
        }

        // Start is called before the first frame update
        void Start()
        {

        }

        public void ButtonClick(string btnStr, bool isup)
        {
            if (ToggleEvent != null)
            {
                ToggleEvent(btnStr,isup);
            }
        }
    }
}
