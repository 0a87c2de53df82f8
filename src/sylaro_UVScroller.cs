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


        // renderer.materials are copied per renderer, so objects sharing the target material
        // don't scroll.
        myrender.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
    }
}
