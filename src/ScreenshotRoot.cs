/*
 * Renders a share image of the player's car in one of two UI layouts and hands the encoded bytes
 * to a callback, or writes given bytes to a temporary PNG and opens the native share sheet. The
 * layout is chosen from the garage environment fetched in Awake: a GarageEnvironment gets the
 * detailed view, any other environment gets the overview with brand logo and names. Both shot
 * methods store the callback, activate only their own view root and ask the injected
 * ScreenshotRenderer to render from that view's two cameras. OnScreenshotFinish then fires the
 * callback and destroys this object, so an instance serves a single shot.
 */
using System;
using EVTELIX;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using UnityEngine.UI;

public class ScreenshotRoot : MonoBehaviour
{
    [Serializable]
    public struct DetailedView
    {
        public GameObject Root;
        public Camera enverinomentCam;
        public Camera uiCam;
        public CarSelectInfo infoPanel;
    }

    [Serializable]
    public struct Overview
    {
        public GameObject Root;
        public Camera enverinomentCam;
        public Camera uiCam;
        public RawImage BrandTexture;
        public Text BrandName;
        public Text CarName;
    }

    [Inject]
    CarAssetManager carAssets;
    [Inject]
    FacebookClient facebookClient;
    [Inject]
    TickersManager tickersManager;
    [Inject]
    EnvironmentManager envManager;
    [Inject]
    ScreenshotRenderer screenshotRender;

    [SerializeField]
    Overview overview;
    [SerializeField]
    DetailedView detailedView;

    /// <summary>
    /// Set by both shot methods before rendering starts; a second request before the first finishes
    /// replaces it.
    /// </summary>
    private Action<byte[]> onFinished;
    private AbstractGarageEnvironment environment;

    void Awake()
    {
        DependencyInjector.Inject(this);
        // Resolved once after injection, because the type checks in both shot methods depend on
        // it.
        environment = envManager.GetAbstractGarageEnvironment();
    }

    public void ShareSreenShot(byte[] screenshot)
    {
        // Every share writes to the same Shot.png in this folder, replacing the previous file.
        var dir = Application.temporaryCachePath + "/Screenshots/";

        if (!System.IO.Directory.Exists(dir))
        {
            System.IO.Directory.CreateDirectory(dir);
        }

        // Collapses a doubled slash, for example when the cache path already ends in '/'.
        string path = (dir + "Shot.png").Replace("//", "/");
        System.IO.File.WriteAllBytes(path, screenshot);

        NativeShare share = new NativeShare();
        share.AddFile(path).Share();
    }

    public void MakeShotBasedOnEnvironment(PlayerCar car, Action<byte[]> onFinished)
    {
        this.onFinished = onFinished;
        if (environment is GarageEnvironment)
        {
            // Resets the podium to identity rotation before the detailed view is rendered.
            environment.podiumTransform.rotation = Quaternion.identity;
            overview.Root.SetActive(false);
            detailedView.Root.SetActive(true);
            detailedView.infoPanel.UpdateInfo();
            screenshotRender.MakeScreenshot(detailedView.enverinomentCam, detailedView.uiCam, () => { }, OnScreenshotFinish);
        }
        else
        {
            // Any environment other than the garage falls back to the overview layout, built from
            // the player car's stock car.
            MakeOverviewShot(car.StockCar, onFinished);
        }
    }

    public void MakeOverviewShot(EVTELIX.Cars.Car car, Action<byte[]> onFinished)
    {
        this.onFinished = onFinished;

        overview.BrandName.text = car.BrandName.Localize();
        overview.CarName.text = "labelFBSharingMy".Localize() + " " + car.ModelName;
        overview.BrandTexture.texture = carAssets.GetBrandLogo(car.BrandName);

        if (environment is CustomizationEnvironment)
        {
            // In the customization scene the overview camera copies the share camera's position,
            // rotation and field of view; elsewhere it keeps its own setup.
            var cam = ((CustomizationEnvironment)environment).shareCamera;
            overview.enverinomentCam.transform.position = cam.transform.position;
            overview.enverinomentCam.transform.rotation = cam.transform.rotation;
            overview.enverinomentCam.fieldOfView = cam.fieldOfView;
        }

        overview.Root.SetActive(true);
        detailedView.Root.SetActive(false);
        screenshotRender.MakeScreenshot(overview.enverinomentCam, overview.uiCam, null, (byte[] shot) =>
        {
            OnScreenshotFinish(shot);
        });
    }

    private void OnScreenshotFinish(byte[] screenshot)
    {
        onFinished.Fire(screenshot);
        // Destroying this object after the callback means every shot needs a new ScreenshotRoot
        // instance.
        Destroy(gameObject);
    }
}
