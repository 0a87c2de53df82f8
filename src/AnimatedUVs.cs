/*
 * Scrolls the main texture of this object's renderer every frame by accumulating X and Y offsets
 * at per-second speeds.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
    public float speedY = 0.5f;
    public float speedx;
    private float offsety;
    private float offsetx;

    Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        // Offsets grow without bound; speedY 0.5 adds 1 every two seconds.
        offsety += Time.deltaTime * speedY;
        offsetx += Time.deltaTime * speedx;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
    }
}
