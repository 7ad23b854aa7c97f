/*
 * Renders a camera into a temporary render texture and downsamples it through a blur material. It
 * then writes the pixels to disk, either as PNG or as raw texture bytes. During each render,
 * shader keywords are switched and the blend values of transparent materials are changed, and both
 * are set back afterwards. Thumbnails briefly move the camera according to the car's size and put
 * it back before scaling. Each save creates the target folder, builds the file name with
 * ThumbnailFilePath, destroys the Texture2D it made and releases every temporary render texture it
 * got. The blur material is created on first use and then reused.
 */
using System;
using System.IO;
using EVTELIX;
using UnityEngine;
using UnityEngine.Rendering;

public class CarPictureRenderer
{
    [Inject]
    private CarAssetManager carAssetManager;

    [Inject]
    private Settings settings;

    private const int RENDER_WIDTH = 1024;
    private const int RENDER_HEIGHT = 512;

    private Material imageFxMaterial;

    public event Action OnCarRendered;

    public void RenderAndSaveThumbnail(string carId, Vector2 carDimensions, Camera camera)
    {
        RenderAndSaveThumbnail(carAssetManager.AppThumbhailsPath(), carId, carDimensions, camera, false);
        // This runs after the other overload has written the file, because that call does all its
        // rendering and writing synchronously.
        OnCarRendered.Fire();
    }

    public void RenderAndSaveThumbnail(string path, string fileName, Vector2 dimensions, Camera camera, bool pngFormat)
    {
        dimensions = IncreaseDimensionsForNonstandardCars(fileName, dimensions);

        Vector3 savedPosition = camera.transform.position;
        // Camera height is scaled by car height / 1200 and depth by car length / 4200. A car of
        // 4200 x 1200 leaves the camera where it is. A car of 4620 x 1200 multiplies z by 1.1 and
        // leaves y unchanged.
        camera.transform.position = new Vector3(
            camera.transform.position.x,
            dimensions.y / 1200f * camera.transform.position.y,
            dimensions.x / 4200f * camera.transform.position.z);

        PreparePathIfNotExists(path);
        var renderTexture = RenderToTemporary(RENDER_WIDTH, RENDER_HEIGHT, camera);

        // The camera is restored right after the render, so the move affects only this one
        // picture.
        camera.transform.position = savedPosition;

        var texture = TextureScale(renderTexture, carAssetManager.WIDTH, carAssetManager.HEIGHT);
        // Raw data is the uncompressed ARGB32 pixels at carAssetManager.WIDTH x HEIGHT with no
        // header. A reader must already know that size and format to load it.
        File.WriteAllBytes(ThumbnailFilePath(path, fileName, pngFormat), pngFormat ? texture.EncodeToPNG() : texture.GetRawTextureData());
        UnityEngine.Object.Destroy(texture);

        RenderTexture.ReleaseTemporary(renderTexture);
    }

    /// <summary>
    /// Only the first branch whose substring is found applies, and the match is case-sensitive. For
    /// example, a name containing "tank1" gets only x * 1.2.
    /// </summary>
    private Vector2 IncreaseDimensionsForNonstandardCars(string fileName, Vector2 dimensions)
    {
        if (fileName.Contains("dodge_chargerrt_1970_v"))
        {
            dimensions.x *= 1.1f;
            dimensions.y *= 1.5f;
        }
        else if (fileName.Contains("tank1"))
        {
            dimensions.x *= 1.2f;
        }
        else if (fileName.Contains("tank2"))
        {
            dimensions.x *= 1.3f;
        }
        else if (fileName.Contains("impala_ny"))
        {
            dimensions.y *= 1.1f;
        }
        else if (fileName.Contains("mini_jcv") || fileName.Contains("clio"))
        {
            dimensions.x *= 1.15f;
        }

        return dimensions;
    }

    public void RenderAndSaveGarageButtonBackground(Camera camera)
    {
        PreparePathIfNotExists(carAssetManager.AppPortretsPath());

        // The name joins the profile id and the current car id. If a file with that name already
        // exists, the method returns before rendering, so each name is rendered at most once.
        var filepath = ThumbnailFilePath(carAssetManager.AppPortretsPath(), "garageButton" + settings.Profile.Id + settings.Profile.PlayerCars.CurrentCar.Id);

        if (File.Exists(filepath))
        {
            return;
        }

        // The render is a square with the screen height as its side, and it is then scaled down to
        // 512 x 512.
        var renderTexture = RenderToTemporary(Screen.height, Screen.height, camera);

        var result = TextureScale(renderTexture, RENDER_HEIGHT, RENDER_HEIGHT);
        RenderTexture.ReleaseTemporary(renderTexture);

        File.WriteAllBytes(filepath, result.GetRawTextureData());
        UnityEngine.Object.Destroy(result);
    }

    public void RenderAndSavePNG(string path, string fileName, Camera camera, int width, int height, bool disablePosEffects = true)
    {
        PreparePathIfNotExists(path);

        // The picture is saved at the exact requested size with no downscale pass. The caller
        // decides whether post effects stay on.
        var texture = Render(width, height, camera, disablePosEffects);
        File.WriteAllBytes(ThumbnailFilePath(path, fileName, true), texture.EncodeToPNG());
        UnityEngine.Object.Destroy(texture);
    }

    static Texture2D Render(int width, int height, Camera camera, bool disablePosEffects)
    {
        var renderTexture = RenderToTemporary(width, height, camera, disablePosEffects);
        var texture = ToTexture2D(renderTexture);

        RenderTexture.ReleaseTemporary(renderTexture);

        return texture;
    }

    static Texture2D ToTexture2D(RenderTexture rt)
    {
        // Uses the same size as the source, ARGB32, with no mipmaps.
        var texture = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        rt.CopyTo(texture);
        return texture;
    }

    static void PreparePathIfNotExists(string path)
    {
        if (Directory.Exists(path) == false)
        {
            Directory.CreateDirectory(path);
        }
    }

    static string ThumbnailFilePath(string path, string fileName, bool pngFormat = false)
    {
        // Slashes are removed from fileName so it cannot point into a subfolder, and double
        // slashes are then collapsed. For example, path "a/" and name "b/c" give "a//bc.bytes",
        // which becomes "a/bc.bytes".
        return (path + "/" + fileName.Replace("/", string.Empty) + (pngFormat ? ".png" : ".bytes")).Replace("//", "/");
    }

    /// <summary>
    /// The caller owns the returned texture and must call RenderTexture.ReleaseTemporary on it.
    /// Afterwards CAR_PICTURE_RENDER is always off. PSEUDO_HDR_ON is switched back on only if
    /// POST_EFFECTS_ON was on before the call.
    /// </summary>
    static RenderTexture RenderToTemporary(int width, int height, Camera camera, bool disablePosEffects = true)
    {
        var wasPostEffect = Shader.IsKeywordEnabled("POST_EFFECTS_ON");
        if (disablePosEffects)
        {
            Shader.DisableKeyword("POST_EFFECTS_ON");
        }

        Shader.DisableKeyword("PSEUDO_HDR_ON");
        Shader.EnableKeyword("CAR_PICTURE_RENDER");

        // Uses a 16-bit depth buffer, with 8x antialiasing in the editor and 2x elsewhere.
        var renderTexture = RenderTexture.GetTemporary(width, height, 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default, Application.isEditor ? 8 : 2);

        UpdateTransparentMaterialsBlending(BlendMode.One, BlendMode.OneMinusSrcAlpha);

        camera.targetTexture = renderTexture;
        camera.Render();
        // Clearing the target makes the camera render to the screen again on later frames.
        camera.targetTexture = null;

        // The values written back are always Zero/One, whatever the materials held before the
        // render.
        UpdateTransparentMaterialsBlending(BlendMode.Zero, BlendMode.One);

        Shader.DisableKeyword("CAR_PICTURE_RENDER");
        if (wasPostEffect)
        {
            if (disablePosEffects)
            {
                Shader.EnableKeyword("POST_EFFECTS_ON");
            }
            Shader.EnableKeyword("PSEUDO_HDR_ON");
        }

        return renderTexture;
    }

    /// <summary>
    /// Goes through the mesh renderers returned by FindObjectsOfType and edits their
    /// sharedMaterial, so every renderer that shares a material sees the change. Materials that are
    /// null, or that are neither _TRANSPARENT nor the ground shadow shader, are skipped.
    /// </summary>
    private static void UpdateTransparentMaterialsBlending(BlendMode srcAlpha, BlendMode dstAlpha)
    {
        MeshRenderer[] renderers = GameObject.FindObjectsOfType<MeshRenderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            var currentMat = renderers[i].sharedMaterial;
            if (currentMat == null)
                continue;

            if (currentMat.IsKeywordEnabled("_TRANSPARENT") == false && currentMat.shader.name != "N2O/Cars/GroundShadow")
                continue;

            currentMat.SetInt("_SrcAlphaBlend", (int)srcAlpha);
            currentMat.SetInt("_DstAlphaBlend", (int)dstAlpha);
        }
    }

    /// <summary>
    /// The caller must Destroy the returned Texture2D. The intermediate scaled render texture is
    /// released here.
    /// </summary>
    private Texture2D TextureScale(RenderTexture source, int newWidth, int newHeight)
    {
        var scaleTemp = ScaleToTemporary(source, newWidth, newHeight);
        var texture = ToTexture2D(scaleTemp);

        RenderTexture.ReleaseTemporary(scaleTemp);

        return texture;
    }

    private RenderTexture ScaleToTemporary(RenderTexture source, int newWidth, int newHeight)
    {
        if (imageFxMaterial == null)
        {
            imageFxMaterial = new Material(Shader.Find("ShaderLibrary/Blur"));  
        }

        // The target has the new size, the source's format and no depth buffer. The blit uses pass
        // 0 of the blur material.
        var renderTexture = RenderTexture.GetTemporary(newWidth, newHeight, 0, source.format);
        Graphics.Blit(source, renderTexture, imageFxMaterial, 0);
        return renderTexture;
    }
}
