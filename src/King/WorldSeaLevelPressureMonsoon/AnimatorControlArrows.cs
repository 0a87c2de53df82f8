/*
 * Switches arrow and monsoon objects on and off through public calls. OnAnimatorControlArrows
 * shows both arrow objects, while OnArrowsPartial hides the animated one and keeps the partial one
 * visible.
 */
using UnityEngine;

namespace King.WorldSeaLevelPressureMonsoon
{
    public class AnimatorControlArrows : MonoBehaviour
    {
        [Header("季风")]
        public GameObject[] SoutheasternMonsoon;
        [Header("箭头局部出")]
        [SerializeField]
        private GameObject ArrowsAnimator;
        [Header("箭头局部")]
        [SerializeField]
        private GameObject ArrowsPartial;
        public void OnAnimatorControlArrows()
        {
            ArrowsAnimator.SetActive(true);
            ArrowsPartial.SetActive(true);
        }
        public void OnSoutheasternMonsoon(int num)
        {
            // Only activates the object; num must be a valid index, and nothing here hides these
            // objects again.
            SoutheasternMonsoon[num].SetActive(true);
        }

        public void OnArrowsPartial()
        {
            ArrowsAnimator.SetActive(false);
            ArrowsPartial.SetActive(true);
        }
    }
}
