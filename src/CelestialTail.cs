/*
 * Turns the object about its local Y axis to match an anomaly given in radians.
 */
using UnityEngine;

public class CelestialTail : MonoBehaviour
{
    public void SetAnomaly(double anomaly)
    {
        transform.localRotation = Quaternion.Euler(0 , -(float)anomaly*Mathf.Rad2Deg, 0);
    }



}
