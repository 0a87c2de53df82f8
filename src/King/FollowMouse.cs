/*
 * Every frame, places the object at the bottom-left screen corner (screen point 0,0) of the main
 * camera, keeping its current depth. OnMouseDown records a click on the object's collider.
 */
using UnityEngine;

namespace King
{
    public class FollowMouse : MonoBehaviour
    {
        private bool isTouch;
        public float speed = 1000f;

        void Start()
        {

        }

        void Update()
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            // Only the depth of the projected position is kept, so the x and y of the object are
            // always reset to the screen corner.
            Vector3 targetPos = new Vector3(0, 0, screenPos.z);
            transform.position = Camera.main.ScreenToWorldPoint(targetPos);
        }

        public void OnMouseDown()
        {
            Debug.Log("ssssss2222");
            isTouch = true;
        }
    }
}
