using UnityEngine;

namespace King
{
    /// <summary>
    /// Restarts a fixed animator state from an Inspector-set normalized time.
    /// </summary>
    public class LoopAnimationCountrol : MonoBehaviour
    {
        [Header("动画当前针")]
        [SerializeField]
        private float AnimationNeedle;
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnPlayAnimation()
        {
            Debug.Log("执行");
            // AnimationNeedle is normalized time for layer 0, from 0 at the start to 1 at the end.
            this.GetComponent<Animator>().Play("7月_局部", 0, AnimationNeedle);
        }
    }
}
