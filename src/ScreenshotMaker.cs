/*
 * Renders every configured camera to a PNG through CarPictureRenderer. ShootAllCameras is the
 * shared entry point: Smile calls it from the inspector context menu, and subclasses call it with
 * their own folder and file name. Files go under Screenshots/<path>, named
 * date_fileName_cameraName, with one date for all cameras of a call.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ScreenshotMaker : MonoBehaviour
{
	private const string PATH = "Screenshots/";

	[Inject] CarPictureRenderer screenshotRenderer;

	[SerializeField] bool activateFlares = false;
	[SerializeField] string shotName = "Smile";
	[FormerlySerializedAs("snapshotCameras")]
	[SerializeField] protected CameraDesc[] cameras = { new CameraDesc() };
	[SerializeField] bool disablePostEffects = true;

	[ContextMenu("Smile!")]
	void Smile()
	{
		ShootAllCameras(shotName, shotName);
	}

	protected void ShootAllCameras(string path, string fileName)
	{
		// Injection runs on each call, so the renderer is filled however this method is reached.
		DependencyInjector.Inject(this);
		// Taken once per call, so all cameras of one call share the same timestamp.
		string date = System.DateTime.Now.ToString("yyyy-MM-dd_H.mm.ss");
		path = PATH + path;
		foreach (CameraDesc desc in cameras)
		{
			if (activateFlares)
			{
				// When enabled, the flare batch is re-parented to and switched to each camera in
				// turn before it renders.
				ActivateFlares(desc.camera);
			}
			string name = string.Format("{0}_{1}_{2}", date, fileName, desc.camera.name);
			screenshotRenderer.RenderAndSavePNG(path, name, desc.camera, desc.width, desc.height, disablePostEffects);
		}
		print("Screenshot saved to " + path);
	}

	void ActivateFlares(Camera cam)
	{
		ProFlareBatch proFlare = FindObjectOfType<ProFlareBatch>();
		if (proFlare == null)
		{
			// Flares are requested but no flare batch exists in the scene, so the shot is aborted
			// with an exception.
			throw new System.Exception("ProFlareBatch not found");
		}
		proFlare.transform.SetParent(cam.transform, false);
		proFlare.SwitchCamera(cam);
		proFlare.UpdateFlares();
	}
	
	[System.Serializable]
	protected class CameraDesc
	{
		[SerializeField] public Camera camera = null;
		[SerializeField] public int width = 1920;
		[SerializeField] public int height = 1080;
	}
}
