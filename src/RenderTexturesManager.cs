/*
 * Creates the render textures for the camera, the bloom chain and planar reflection, all sized
 * from the screen. Screen width, height and anti-aliasing are read on first use and cached, so
 * later resolution or quality changes are not picked up. Every call returns new textures.
 */
using UnityEngine;

public class RenderTexturesManager
{
    private const int MAX_BLOOM_PASSES = 4;

    private int screenWidth = -1;
    private int screenHeight = -1;
    private int antiAliasing = -1;

    public int ScreenWidth
    {
        get
        {
            if (screenWidth == -1)
            {
                // -1 marks the value as not yet read, and the first read is kept from then on.
                screenWidth = Screen.width;
            }

            return screenWidth;
        }
    }

    public int ScreenHeight
    {
        get
        {
            if (screenHeight == -1)
            {
                screenHeight = Screen.height;
            }

            return screenHeight;
        }
    }

    private int AntiAliasing
    {
        get
        {
            if (antiAliasing == -1)
            {
                antiAliasing = QualitySettings.antiAliasing;
                // A quality setting of 0 means anti-aliasing is off, but
                // RenderTexture.antiAliasing takes 1, 2, 4 or 8, so 0 is mapped to 1 sample.
                antiAliasing = antiAliasing == 0 ? 1 : antiAliasing;
            }

            return antiAliasing;
        }
    }

    public RenderTexture GetCameraRT()
    {
        return CreateRT("CameraRT", ScreenWidth, ScreenHeight, 32, FilterMode.Point);

    }

    public RenderTexture[] GetBuffersRT()
    {
        RenderTexture[] buffersRT = new RenderTexture[MAX_BLOOM_PASSES];

        int width = ScreenWidth;
        int height = ScreenHeight;

        for (int i = 0; i < MAX_BLOOM_PASSES; i++)
        {
            // The size halves before the first texture is created, so 1920x1080 gives 960x540,
            // 480x270, 240x135 and 120x67, with integer division dropping the half pixel.
            width /= 2;
            height /= 2;

            buffersRT[i] = CreateRT("BloomRT" + i, width, height, 0);
        }

        return buffersRT;
    }

    public RenderTexture GetPlanarReflectionRT(float resolutionFactor)
    {
        // Sizes are truncated, so a factor of 0.5 on 1920x1080 gives 960x540; a factor of 1 gives
        // full screen size.
        return CreateRT("PlanarReflectionRT", (int)(ScreenWidth * resolutionFactor), (int)(ScreenHeight * resolutionFactor), 32);
    }

    private RenderTexture CreateRT(string name, int width, int height, int depth, FilterMode filterMode = FilterMode.Bilinear)
    {
        RenderTexture renderTexture = new RenderTexture(width, height, depth, RenderTextureFormat.ARGB32);
        renderTexture.name = name;
        renderTexture.filterMode = filterMode;
        renderTexture.wrapMode = TextureWrapMode.Clamp;
        renderTexture.antiAliasing = AntiAliasing;

        return renderTexture;
    }
}
