using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Shows a team logo on an NGUI texture. Logos made on the create screen have one layer, whose
/// image is shown tinted and flipped as the layer says; a logo with no layers hides the texture.
/// </summary>
public class TeamLogoApplier : MonoBehaviour
{
	[SerializeField]
	private UITexture logoTexture;
	[SerializeField]
	private bool bigTexture;

	private readonly TeamLogoLibrary library = new TeamLogoLibrary();

	public void Apply(TeamLogo logo)
	{
		var textured = library.LoadTeamLogo(logo, bigTexture);
		logoTexture.enabled = textured.layers.Count > 0;
		if (textured.layers.Count == 0)
		{
			return;
		}
		var layer = textured.layers[0];
		logoTexture.mainTexture = layer.texture;
		var color = layer.decalLayer.Color.ToColor();
		color.a = 1f;
		logoTexture.color = color;
		logoTexture.flip = layer.decalLayer.Flipped ? UITexture.Flip.Horizontally : UITexture.Flip.Nothing;
	}
}
