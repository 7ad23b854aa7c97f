/*
 * Loads six paint template materials from a Resources folder and hands out tinted copies for a
 * requested finish. Pearl paint is stored as two hue-shifted colours, and GetOriginalColor
 * reverses that encoding to recover the chosen colour.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;

public class CarPaintMaterialLibrary
{
    private Material CarbonGloss;
    private Material Gloss;
    private Material Matte;
    private Material Metallic;
    private Material Pearl;
    private Material Normal;

    /// <summary>
    /// dir is prefixed directly to each name, so it needs its own trailing slash; "Paints/" gives
    /// "Paints/Carpaint_gloss".
    /// </summary>
    public CarPaintMaterialLibrary(string dir)
    {
        LoadMaterials((name) => FromResources(dir, name));
    }

    private Material FromResources(string dir, string name)
    {
        Material mat = Resources.Load(dir + name, typeof(Material)) as Material;
        return mat;
    }

    private void LoadMaterials(Func<string, Material> load)
    {
        CarbonGloss = load("Carpaint_carbon_gloss");
        Gloss = load("Carpaint_gloss");
        Matte = load("Carpaint_matte");
        Metallic = load("Carpaint_metallic");
        Normal = load("Carpaint_normal");
        Pearl = load("Carpaint_pearl");
    }

    /// <summary>
    /// Returns null for a null type, an unlisted type or a template that failed to load. Otherwise
    /// it returns a fresh copy, so tinting never alters the shared template.
    /// </summary>
    public Material createMaterial(PaintFinishType? materialType, Color color)
    {
        Material mat = null;
        if (materialType != null)
        {
            switch (materialType.Value)
            {
                case PaintFinishType.CARBON_GLOSS:
                    mat = CarbonGloss;
                    break;
                case PaintFinishType.GLOSS:
                    mat = Gloss;
                    break;
                case PaintFinishType.MATTE:
                    mat = Matte;
                    break;
                case PaintFinishType.METALLIC:
                    mat = Metallic;
                    break;
                case PaintFinishType.PEARL:
                    mat = Pearl;
                    break;
                case PaintFinishType.NORMAL:
                    mat = Normal;
                    break;
                default:
                    break;
            }
        }

        if (mat == null)
        {
            return null;
        }
        Material newMat = new Material(mat);
        // Pearl keeps a darker base shifted +0.04 in hue and a brighter highlight shifted the
        // other way.
        if (materialType == PaintFinishType.PEARL)
        {
            newMat.SetColor("_Color", Shift(color, 0.04f) / 3f);
            newMat.SetColor("_PearlColor", Shift(color, -0.06666667f) * 3f);
        }
        else
        {
            newMat.SetColor("_Color", color);
        }

        return newMat;
    }

    /// <summary>
    /// A non-1 alpha marks the divided pearl base colour. Multiplying by three and shifting hue
    /// back by 0.04 undoes createMaterial's step.
    /// </summary>
    public static Color GetOriginalColor(Material material)
    {
        var result = material.color;
        if (result.a != 1)
        {
            result = Shift(result * 3, -0.04f);
        }
        result.a = 1;
        return result;
    }

    /// <summary>
    /// Wraps hue once into the range 0 to 1, so 0.98 plus 0.04 gives 0.02.
    /// </summary>
    private static Color Shift(Color color, float amount)
    {
        HSBColor hsv = new HSBColor(color);
        hsv.h += amount;
        if (hsv.h >= 1f)
            hsv.h--;
        if (hsv.h < 0f)
            hsv.h++;

        var result = hsv.ToColor();
        return result;
    }
}
