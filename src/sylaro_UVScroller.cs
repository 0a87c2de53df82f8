using UnityEngine;

public class sylaro_UVScroller : MonoBehaviour
{
    /// <summary>
    /// A tool to scroll UVs using Time.deltaTime.
    /// </summary>

    public float speedY = 0.5f;
    public float speedX;
    public int targetMaterialSlot;

    private Renderer myrender;

    private float timeWentX;
    private float timeWentY;

    void Start()
    {
        myrender = GetComponent<Renderer>();
    }

    void Update()
    {
        timeWentY += Time.deltaTime * speedY;

        timeWentX += Time.deltaTime * speedX;


        // renderer.material is the first material, copied per renderer, so objects sharing it
        // don't scroll.
        myrender.material.SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
    }
}
