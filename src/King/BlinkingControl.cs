/*
 * Makes this object's outline pulse forever. A looping yoyo tween moves outlineAlpha between its
 * current value and 1 over one second. Each tween update writes cyan with that alpha to the
 * Outlinable.
 */
using DG.Tweening;
using EPOOutline;
using UnityEngine;

namespace King
{
    public class BlinkingControl : MonoBehaviour
    {
        private float outlineAlpha;
        private Tween m_Blinking;
        // Start is called before the first frame update
        void Start()
        {
            OnBlinking();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnBlinking()
        {
            m_Blinking = DOTween.To(() => outlineAlpha, x => outlineAlpha = x, 1f, 1).SetLoops(-1, LoopType.Yoyo).OnUpdate(() =>
            {
                this.GetComponent<Outlinable>().OutlineParameters.Color = new Color(0, 1, 1, outlineAlpha);
            });
        }

        private void OnDestroy()
        {
            // Killing the tween stops its update callback from reaching this component after it is
            // destroyed.
            m_Blinking.Kill();
        }
    }
}
