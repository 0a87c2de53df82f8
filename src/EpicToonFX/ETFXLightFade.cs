/*
 * Dims the Light on this object evenly from its starting intensity to zero over life seconds. If
 * killAfterLife is set, it removes the Light component once the intensity reaches zero.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXLightFade : MonoBehaviour
    {
        //Script for fading Lights
        [Header("Seconds to dim the light")]
        public float life = 0.2f;
        Light li;
        float initIntensity;
        public bool killAfterLife = true;
        // Use this for initialization
        void Start()
        {
            if (gameObject.GetComponent<Light>())
            {
                li = gameObject.GetComponent<Light>();
                // The starting intensity sets the per-second step, so the fade always takes about
                // life seconds, whatever the intensity is.
                initIntensity = li.intensity;
            }
            else
            {
                print("No light object found on " + gameObject.name);
            }
        }

        // Update is called once per frame
        void Update()
        {
            // The Light is looked up every frame, so once it has been destroyed Update does
            // nothing.
            if (gameObject.GetComponent<Light>())
            {
                // For example, with intensity 2, life 0.2 and a 0.02 s frame, each frame removes 2
                // × 0.1 = 0.2, so ten such frames reach zero.
                li.intensity -= initIntensity * (Time.deltaTime / life);

                if (killAfterLife && li.intensity <= 0)
                {
                    Destroy(gameObject.GetComponent<Light>());
                }
            }
        }
    }
}
