using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Renders the environment camera and then the UI camera over it into one screen-sized picture
/// and hands it on as PNG bytes.
/// </summary>
public class ScreenshotRenderer
{
    public void MakeScreenshot(Camera environmentCamera, Camera uiCamera, Action onRendered, Action<byte[]> onFinished)
    {
        var renderTexture = RenderTexture.GetTemporary(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
        RenderCamera(environmentCamera, renderTexture);
        RenderCamera(uiCamera, renderTexture);
        onRendered.Fire();

        var texture = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, false);
        renderTexture.CopyTo(texture);
        RenderTexture.ReleaseTemporary(renderTexture);

        var png = texture.EncodeToPNG();
        Object.Destroy(texture);
        onFinished.Fire(png);
    }

    private static void RenderCamera(Camera camera, RenderTexture target)
    {
        var previousTarget = camera.targetTexture;
        camera.targetTexture = target;
        camera.Render();
        camera.targetTexture = previousTarget;
    }
}
