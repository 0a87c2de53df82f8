// Stand-in for the Celestial Mechanics plug-in: an orbit and a spin that turn their transform each frame at a rate scaled by timeScale.
using UnityEngine;

namespace CelestialMechanics
{
    public class CelestialOrbit : MonoBehaviour
    {
        public float timeScale = 1;

        // 36 degrees a second about the parent's up axis at timeScale 1.
        void Update()
        {
            var p = transform.parent;
            transform.RotateAround(p != null ? p.position : Vector3.zero, p != null ? p.up : new Vector3(0, 1, 0), 36 * timeScale * Time.deltaTime);
        }
    }

    public class CelestialRotation : MonoBehaviour
    {
        public float timeScale = 1;

        // 36 degrees a second about the local up axis at timeScale 1.
        void Update()
        {
            transform.Rotate(new Vector3(0, 36 * timeScale * Time.deltaTime, 0), Space.Self);
        }
    }
}
