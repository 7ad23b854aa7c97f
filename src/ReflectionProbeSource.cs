/*
 * Shares this object's reflection probe bake with other probes. Assign switches each listed probe
 * to custom mode and gives it this probe's baked texture. In the editor, each listed probe's box
 * is outlined in green.
 */
using UnityEngine;

[RequireComponent(typeof(ReflectionProbe)), ExecuteInEditMode]
public class ReflectionProbeSource : MonoBehaviour
{
    public ReflectionProbe[] probes = new ReflectionProbe[0];

    public void Assign()
    {
        var source = this.GetComponent<ReflectionProbe>();

        for (var i = 0; i < probes.Length; ++i)
        {
            probes[i].mode = UnityEngine.Rendering.ReflectionProbeMode.Custom;
            probes[i].customBakedTexture = source.bakedTexture;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;

        for (var i = 0; i < probes.Length; ++i)
        {
            Gizmos.DrawWireCube(probes[i].center + probes[i].transform.position, probes[i].size);
        }
    }
}
