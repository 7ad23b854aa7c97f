/*
 * Fills an opponent card from a GameEventOpponentModel. Every widget is optional, and any that is
 * null is skipped. Dependencies are injected on each Init call, and a null player leaves the card
 * unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using EVTELIX;
using NguiLayouts;
using UnityEngine;

public class OpponentView : MonoBehaviour
{
    [Inject]
    private Settings settings;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel carModelLabel;

    [SerializeField]
    private UISprite clanLogo;

    [SerializeField]
    private UISprite flagSprite;

    [SerializeField]
    private UISprite rankSprite;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel ladderTimeLabel;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel ladderRatingLabel;

    [SerializeField]
    private UITexture carThumbnail;

    [SuppressMessage(
        "StyleCop.CSharp.LayoutRules",
        "SA1502:ElementMustNotBeOnSingleLine",
        Justification = "Reviewed. Suppression is OK here.")]
    public void Init(GameEventOpponentModel player)
    {
        if (player == null)
        {
            return;
        }

        // Injection happens here, after the null check, so settings and carAssetManager are set
        // before the thumbnail lookup.
        DependencyInjector.Inject(this);

        if (nameLabel != null)
        {
            nameLabel.text = player.Name;
        }

        if (carModelLabel != null)
        {
            carModelLabel.text = player.CarName;
        }

        if (carThumbnail != null)
        {
            // A CarId of 0 shows the local player's current car; any other id is looked up in
            // settings.Cars.
            carThumbnail.mainTexture = player.CarId == 0
                ? carAssetManager.GetCarThumbnail(settings.Profile.PlayerCars.CurrentCar)
                : carAssetManager.GetCarThumbnail(settings.Cars[player.CarId]);
        }

        if (clanLogo != null)
        {
            clanLogo.spriteName = player.ClanLogo;
        }

        if (flagSprite != null)
        {
            flagSprite.spriteName = player.CountryIcon;
            var navigator = flagSprite.transform.parent.GetComponent<NguiLayout>();
            if (navigator != null)
            {
                navigator.ForceExecute();
            }
        }

        if (rankSprite != null)
        {
            // An empty or null rank icon hides the sprite. The parent layout below is re-run in
            // both cases.
            if (string.IsNullOrEmpty(player.RankIcon))
            {
                rankSprite.gameObject.SetActive(false);
            }
            else
            {
                rankSprite.gameObject.SetActive(true);
                rankSprite.spriteName = player.RankIcon;
                // Free aspect lets MakePixelPerfect size the widget to the new sprite's pixel
                // size.
                rankSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                rankSprite.MakePixelPerfect();
            }

            var navigator = rankSprite.transform.parent.GetComponent<NguiLayout>();
            if (navigator != null)
            {
                navigator.ForceExecute();
            }
        }

        if (ladderRatingLabel != null)
        {
            // -1 shows the localized "not available" text; a position of 42 shows "#42".
            ladderRatingLabel.text = player.RatingLadderPosition == -1
                ? "labelNA".Localize()
                : "#" + player.RatingLadderPosition.ToString("0");
        }

        if (ladderTimeLabel != null)
        {
            // Milliseconds become seconds before formatting, e.g. 12345 becomes 12.345; -1 shows
            // the localized "not available" text.
            ladderTimeLabel.text = player.RatingLadderTimeMs == -1
                ? "labelNA".Localize()
                : (player.RatingLadderTimeMs / 1000f).ToLocalizedSec(3, false);
        }
    }
}
