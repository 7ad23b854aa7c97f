/*
 * Turns its renderer off while the material is effectively invisible and back on when it shows
 * again, checking every frame. Additive materials count as visible when any RGB channel exceeds
 * the threshold; other materials count as visible when alpha does.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("Graphics/TransparentObjectsHider")]
public class TransparentObjectsHider : MonoBehaviour
{
    [SerializeField] private bool isAdditive;
    /// <summary>
    /// The default is one 8-bit color step.
    /// </summary>
    [SerializeField] private float alphaThreshold = 1f / 255;

    private Material material;
    private MeshRenderer currRenderer;
    
    void Awake()
    {
        currRenderer = GetComponent<MeshRenderer>();
        material = currRenderer.material;
    }
	
    void Update ()
    {
        var color = material.color;
        var shouldBeRendered = isAdditive
            ? (color.r > alphaThreshold || color.g > alphaThreshold || color.b > alphaThreshold)
            : color.a > alphaThreshold;
            
        // enabled is written only when the visibility state changes.
        if(currRenderer.enabled)
        {
            if (!shouldBeRendered)
            {
                currRenderer.enabled = false;
            }
        }
        else
        {
            if(shouldBeRendered)
                currRenderer.enabled = true;
        }
    }
}
