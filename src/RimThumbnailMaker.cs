/*
 * Renders a 128x128 PNG thumbnail for each rim on the rim whitelist, starting on its own from
 * Awake. For each rim the prefab is instantiated, a frame is allowed to finish, mainCamera is
 * rendered to a file named after the rim, and the instance is destroyed after another frame before
 * the next rim.
 */
using System.Collections;
using UnityEngine;

public class RimThumbnailMaker : MonoBehaviour
{
	public static readonly string THUMBNAILS_PATH =
		"Assets/Cars/Resources/RimThumbnails/";

	[Inject] CarAssetManager assetManager = null;
	[Inject] CarPictureRenderer carSnapshotRenderer = null;

	[SerializeField] Camera mainCamera = null;

	private void Awake()
	{
		DependencyInjector.Inject(this);
		Application.runInBackground = true;
		StartCoroutine(SaveThumbnails());
	}

    private IEnumerator SaveThumbnails()
    {
        yield return null;
        foreach(string rim in AssetsConfig.RIMS_WHITELIST)
        {
            GameObject temp = (GameObject) Instantiate(assetManager.LoadRimPrefab(rim));
            // Waits for frame end so the new rim is in the scene before the camera renders it.
            yield return new WaitForEndOfFrame();
            Shoot(rim);
            // Another frame end passes before Destroy, so each rim is removed before the next one
            // is spawned.
            yield return new WaitForEndOfFrame();
            Destroy(temp);
        }
    }

    void Shoot(string rimsAssetName)
	{
		print(rimsAssetName);
        carSnapshotRenderer.RenderAndSavePNG(THUMBNAILS_PATH,
			rimsAssetName, mainCamera, 128, 128);
	}
}
