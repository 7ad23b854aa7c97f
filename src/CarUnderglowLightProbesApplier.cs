/*
 * Works out an underglow tint for a group of light probe indexes and keeps it in a map by probe
 * index. Each Apply starts again from an empty map.
 */
using System.Collections.Generic;
using UnityEngine;

// Tints the garage light probes under the car with the underglow colour, and restores them.
public class CarUnderglowLightProbesApplier : MonoBehaviour
{
    [SerializeField]
    private LightProbeGroupSO probesUnderCar;

    [SerializeField]
    private float intensity = 0.5f;

    private readonly Dictionary<int, Color> tintedProbes = new Dictionary<int, Color>();

    public void Apply(Color? underglowColor, LightProbeGroupSO probes)
    {
        // Earlier tints are cleared first, so a null colour or a missing probe group leaves
        // nothing tinted.
        RestoreOriginalProbes();
        if (!underglowColor.HasValue)
        {
            return;
        }
        // A group passed in takes priority over the serialized one.
        var group = probes != null ? probes : probesUnderCar;
        if (group == null)
        {
            return;
        }
        // Unity colour multiplication scales alpha too, e.g. intensity 0.5 turns (1, 0.4, 0, 1)
        // into (0.5, 0.2, 0, 0.5), so alpha is set back to 1.
        var tint = underglowColor.Value * intensity;
        tint.a = 1f;
        foreach (var index in group.indexes)
        {
            tintedProbes[index] = tint;
        }
    }

    public void RestoreOriginalProbes()
    {
        tintedProbes.Clear();
    }
}
