/*
 * Renders one leaderboard row, either a gap marker when given no entry or a filled row with rank,
 * team logo, country, name, car and time. Init runs injection on itself at each call. It picks the
 * background by whether the row is the local player's and by the row's index parity, then writes
 * the time with a red gap to the best time. The team logo is rebuilt from textured layers, reusing
 * child objects cached in layers across calls. The first layer's texture height sets a scale that
 * is applied to every layer.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class WeeklyEventsLeaderboardEntrySubcontroller : MonoBehaviour
{
	[Inject]
	private TeamLogoLibrary teamLogoLibrary;

	[Inject]
	private Settings settings;

	[Inject]
	private VipManager vipManager;

	[SerializeField]
	private GameObject backgroundGO;

	[SerializeField]
	private GameObject backgroundPlayerGO;

	[SerializeField]
	private GameObject backgroundDisqualifyGO;

	[SerializeField]
	private UILabel rankLabel;

	[SerializeField]
	private UISprite teamLogoSprite;

	[SerializeField]
	private UISprite countrySprite;

	[SerializeField]
	private GameObject profileIconGO;

	[SerializeField]
	private GameObject profileIconLockedGO;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UISprite carClassTierSprite;

	[SerializeField]
	private UILabel carModelNameLabel;

	[SerializeField]
	private UILabel timeLabel;

	[SerializeField]
	private GameObject missGO;

	[SerializeField]
	private GameObject vipFrame;

	private float globalScale = 1f;

	private readonly List<GameObject> layers = new List<GameObject>(0);

	public void Init(LeaderboardEntry entry, int bestTimeMs, Color rankColor, bool disqualifyFromLeague)
	{
		DependencyInjector.Inject(this);
		// A null entry hides every field and background and shows only the gap marker.
		if (entry == null)
		{
			missGO.SetActive(true);
			if (backgroundGO != null)
			{
				backgroundGO.SetActive(false);
			}
			if (backgroundPlayerGO != null)
			{
				backgroundPlayerGO.SetActive(false);
			}
			if (backgroundDisqualifyGO != null)
			{
				backgroundDisqualifyGO.SetActive(false);
			}
			rankLabel.gameObject.SetActive(false);
			teamLogoSprite.gameObject.SetActive(false);
			countrySprite.gameObject.SetActive(false);
			profileIconGO.SetActive(false);
			nameLabel.gameObject.SetActive(false);
			carClassTierSprite.gameObject.SetActive(false);
			carModelNameLabel.gameObject.SetActive(false);
			timeLabel.gameObject.SetActive(false);
			return;
		}
		missGO.SetActive(false);
		rankLabel.gameObject.SetActive(true);
		teamLogoSprite.gameObject.SetActive(true);
		countrySprite.gameObject.SetActive(true);
		profileIconGO.SetActive(true);
		profileIconLockedGO.SetActive(entry.HiddenProfile);
		// The VIP frame shows only on visible profiles, and only when both the VIP config and the
		// entry's frame flag are on.
		vipFrame.SetActive(!entry.HiddenProfile && vipManager.IsVipConfigActive() && entry.VipAvatarFrameActive);
		nameLabel.gameObject.SetActive(true);
		carClassTierSprite.gameObject.SetActive(true);
		carModelNameLabel.gameObject.SetActive(true);
		timeLabel.gameObject.SetActive(true);
		UListItemBehaviour component = GetComponent<UListItemBehaviour>();
		if (entry.UserId == settings.Profile.Id)
		{
			if (backgroundGO != null)
			{
				backgroundGO.SetActive(false);
			}
			if (backgroundPlayerGO != null)
			{
				backgroundPlayerGO.SetActive(true);
			}
		}
		else
		{
			// Even indexes, including 0, hide backgroundGO, so the background alternates row by
			// row.
			bool active = component.Item.Index == 0 || (component.Item.Index % 2 == 0);
			if (backgroundGO != null)
			{
				backgroundGO.SetActive(!active);
			}
			if (backgroundPlayerGO != null)
			{
				backgroundPlayerGO.SetActive(false);
			}
		}
		if (backgroundDisqualifyGO != null)
		{
			backgroundDisqualifyGO.SetActive(disqualifyFromLeague);
		}
		rankLabel.text = entry.Rank.ToString("0");
		rankLabel.color = rankColor;
		ApplyTeamLogo(teamLogoLibrary.LoadTeamLogo(entry.TeamLogo, false));
		countrySprite.spriteName = "country_" + entry.CountryId;
		nameLabel.text = entry.Name.ToUpper();
		Car car = settings.Cars[entry.CarId];
		carClassTierSprite.spriteName = car.CarClassTier.GetIconName();
		carModelNameLabel.text = car.ModelName;
		int timeInMillis = entry.TimeInMillis;
		int num = timeInMillis - bestTimeMs;
		// Rows after first place with a nonzero gap get a red prefix. For example, a best time of
		// 61000 ms and a time of 62345 ms give "+1.345" before 62.345 s, shown to three decimals.
		timeLabel.text = ((entry.Rank > 1 && num != 0) ? ("[e60000]+" + ((float)num / 1000f).ToString("0.000") + "[-]  ") : string.Empty) + ((float)timeInMillis / 1000f).ToLocalizedSec(3, true);
	}

	private void ApplyTeamLogo(TeamLogoTextured logo)
	{
		// Every cached layer is hidden first, so a reused row with fewer layers shows no
		// leftovers.
		foreach (GameObject layer in layers)
		{
			layer.SetActive(false);
		}
		if (logo != null && logo.layers.Count > 0)
		{
			// The sprite is blanked so that only the layer textures draw; without layers it falls
			// back to the default icon.
			teamLogoSprite.spriteName = string.Empty;
			int num = 0;
			globalScale = 1f;
			{
				foreach (TeamLogoTexturedLayer layer2 in logo.layers)
				{
					GameObject layerGO = GetLayerGO(num);
					layerGO.SetActive(true);
					layerGO.ResetTransform(teamLogoSprite.transform);
					SetupTexture(num, layerGO, layer2);
					num++;
				}
				return;
			}
		}
		teamLogoSprite.spriteName = "Icon-Default";
	}

	private GameObject GetLayerGO(int index)
	{
		// Layers are requested in order from 0, so the cache grows one object at a time and is
		// never shrunk.
		if (layers.Count > index)
		{
			return layers[index];
		}
		GameObject gameObject = new GameObject
		{
			name = ("layer" + index),
			layer = base.gameObject.layer
		};
		layers.Add(gameObject);
		return gameObject;
	}

	private void SetupTexture(int index, GameObject go, TeamLogoTexturedLayer layer)
	{
		if (index == 0 && layer.texture != null)
		{
			// The scale fits the first texture to the sprite height. A 64-high sprite over a
			// 256-high texture gives 0.25.
			globalScale = (float)teamLogoSprite.height / (float)layer.texture.height;
		}
		DecalLayer decalLayer = layer.decalLayer;
		go.transform.localPosition = new Vector3((float)decalLayer.X, (float)decalLayer.Y, 0f);
		go.transform.localRotation = Quaternion.AngleAxis((float)decalLayer.Angle, Vector3.forward);
		// Multiplies the existing localScale instead of assigning it.
		go.transform.localScale = go.transform.localScale * (float)decalLayer.Scale * globalScale;
		UITexture uITexture = go.GetComponent<UITexture>();
		if (uITexture == null)
			uITexture = go.AddComponent<UITexture>();
		// Depth rises with the index, so the layers stack above the sprite in list order.
		uITexture.depth = teamLogoSprite.depth + index + 1;
		Color color = decalLayer.Color.ToColor();
		// Alpha is forced to opaque whatever the decal colour carries.
		color.a = 1f;
		uITexture.color = color;
		if (layer.texture != null)
		{
			uITexture.mainTexture = layer.texture;
			uITexture.width = layer.texture.width;
			uITexture.height = layer.texture.height;
		}
		uITexture.flip = ((!decalLayer.Flipped) ? UITexture.Flip.Nothing : UITexture.Flip.Horizontally);
	}
}
