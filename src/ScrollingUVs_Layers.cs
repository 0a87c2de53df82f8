/*
 * Scrolls a named texture on this object's shared material, adding rate times frame time to a
 * running offset every frame.
 */
using UnityEngine;
 
public class ScrollingUVs_Layers : MonoBehaviour {

    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate() {
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        // The offset keeps advancing while the renderer is disabled, so scrolling resumes further
        // along once it is re-enabled.
        if ( GetComponent<Renderer>().enabled ) {
            GetComponent<Renderer>().sharedMaterial.SetTextureOffset( textureName, uvOffset );
        }
    }
}
