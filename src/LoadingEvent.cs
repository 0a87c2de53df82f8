using UnityEngine;

public class LoadingEvent : MonoBehaviour
{
    public float m_RotateSpeed = 20f;
    public Vector3 Direction;
    public Space m_RotateSpace;
    // Update is called once per frame
    void Update()
    {
        // Transform.Rotate takes degrees, so scaling by deltaTime gives m_RotateSpeed degrees per
        // second per unit of Direction.
        transform.Rotate(Direction * m_RotateSpeed * Time.deltaTime, m_RotateSpace);
    }
}
