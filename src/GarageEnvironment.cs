/*
 * Main garage scene that, after a player car is shown, renders and saves its thumbnail if none
 * exists yet, and can render the garage button background with a dedicated camera.
 */
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using EVTELIX;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public class GarageEnvironment : AbstractGarageEnvironment
{
    [Inject]
    private CarPictureRenderer pictureRenderer;

    public Camera thumbnailCamera;

    public Camera garageButtonCamera;

    private bool shouldRenderThumbnail;

    public override void ShowPlayerCar(PlayerCar playerCar, System.Action callback = null, CarFactory.CarAssembly assembly = null) {
        // Compared before base.ShowPlayerCar replaces CurrentPlayerCar, so showing the same car
        // again skips the thumbnail.
        shouldRenderThumbnail = CurrentPlayerCar != playerCar;

        base.ShowPlayerCar(playerCar, callback, assembly);
    }

    protected override void RenderThumbnail() {

        if (CurrentPlayerCar == null || !shouldRenderThumbnail || CarAssetManager.IsCarThumbnailsExists(CurrentPlayerCar.Id.ToString())) {
            return;
        }
        Vector2 size = new Vector2(CurrentPlayerCar.Details.Length, CurrentPlayerCar.Details.Height);

        // Customized cars get a thumbnail keyed by the player car id. Uncustomized tuning-atelier
        // cars share one keyed by AdditionalAssetName, rendered only if that one is missing. Other
        // cars fall back to the id.
        if(CurrentPlayerCar.Customization != null) {
            pictureRenderer.RenderAndSaveThumbnail(CurrentPlayerCar.Id.ToString(), size, thumbnailCamera);
        }
        else {
            if(!CurrentPlayerCar.StockCar.TuningAtelier.HasValue || !CarAssetManager.IsCarThumbnailsExists(CurrentPlayerCar.StockCar.AdditionalAssetName)) {
                pictureRenderer.RenderAndSaveThumbnail(CurrentPlayerCar.StockCar.TuningAtelier.HasValue ? CurrentPlayerCar.StockCar.AdditionalAssetName : CurrentPlayerCar.Id.ToString(), size, thumbnailCamera);
            }
        }
    }

    public void RenderGarageButtonBackground()
    {
        // The podium rotation is reset before the button background is rendered.
        viewCarController.podium.localRotation = Quaternion.identity;
        mainCamera.GetComponentInChildren<ProFlareBatch>().UpdateFlares();

        pictureRenderer.RenderAndSaveGarageButtonBackground(garageButtonCamera);
    }
}
