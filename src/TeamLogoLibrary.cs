/*
 * Loads team logo textures from Resources. Built-in logos use negative decal ids. LoadAll negates
 * the number in each file name, and AssetName takes Mathf.Abs to get the number back. LoadTeamLogo
 * resolves every layer of a TeamLogo to a texture. LoadAll lists the big logos that may be picked,
 * minus the exclusive ids in the team config.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Settings = EVTELIX.Settings;

public struct TeamLogoTextureInfo
{
	internal int id;
	public Texture2D image;

	/// <summary>
	/// Builds a one-layer logo that shows this decal unrotated, unscaled and unflipped at the
	/// origin, with color 0xFFFFFF.
	/// </summary>
	public TeamLogo ToTeamLogo()
	{
		return new TeamLogo
		{
			Layers = new List<DecalLayer>
			{
				new DecalLayer
				{
					DecalId = id,
					Angle = 0,
					Scale = 1,
					X = 0,
					Y = 0,
					Flipped = false,
					Color = 0xFFFFFF
				}
			}
		};
	}
}

public class TeamLogoTextured
{
	public List<TeamLogoTexturedLayer> layers;
	public TeamLogo teamLogo;
}

public class TeamLogoLibrary
{
	private const string LOGO_DIR = "TeamLogo";
	private const string SMALL_LOGO_DIR = "TeamLogoSmall";
	private const string LOGO_PREFIX = "Team_Logo_";
	private const string DEFAULT_LOGO_NAME = "Default_Logo";

	private string AssetName(int id, bool bigTexture = false)
	{
		// For example, id -7 gives "TeamLogoSmall/Team_Logo_07". D2 only pads to two digits, so
		// 123 stays "123".
		return string.Format((bigTexture ? LOGO_DIR : SMALL_LOGO_DIR) + "/" + LOGO_PREFIX + "{0:D2}", Mathf.Abs(id));
	}

	private TeamLogoTextureInfo Load(int id, bool bigTexture = false)
	{
		var info = new TeamLogoTextureInfo {id = id};
		info.image = Resources.Load<Texture2D>(AssetName(id, bigTexture));
		// A missing asset falls back to the small default logo, even when a big texture was
		// requested.
		if (info.image == null)
		{
			info.image = Resources.Load<Texture2D>(SMALL_LOGO_DIR + "/" + DEFAULT_LOGO_NAME);
		}
		return info;
	}

	public TeamLogoTextured LoadTeamLogo(TeamLogo teamLogo, bool bigTexture = false)
	{
		var info = new TeamLogoTextured
		{
			teamLogo = teamLogo,
			layers = new List<TeamLogoTexturedLayer>()
		};
		// A null teamLogo yields an empty layer list whose teamLogo field is null.
		if (teamLogo != null)
		{
			foreach (var layer in teamLogo.Layers)
			{
				var textureInfo = Load(layer.DecalId, bigTexture);
				info.layers.Add(new TeamLogoTexturedLayer
				{
					decalLayer = layer,
					texture = textureInfo.image
				});
			}
		}

		return info;
	}

	public List<TeamLogoTextureInfo> LoadAll(Settings settings)
	{
		var teamConfig = settings.Config.TeamConfig;
		List<int> exclusiveTeamLogoDecalIds = null;
		if (teamConfig.__isset.exclusiveTeamLogoDecalIds)
		{
			exclusiveTeamLogoDecalIds = teamConfig.ExclusiveTeamLogoDecalIds;
		}

		var images = Resources.LoadAll<Texture2D>(LOGO_DIR);
		var result = new List<TeamLogoTextureInfo>();

		foreach (var image in images)
		{
			// "Team_Logo_05" gives "05" and id -5. A name that is not the prefix followed by
			// digits makes int.Parse throw, which aborts the whole list.
			var imgId = image.name.Substring(LOGO_PREFIX.Length);
			var id = -int.Parse(imgId);

			// The exclusive list holds the same negated ids, so it is compared with id and not
			// with the file number.
			if (exclusiveTeamLogoDecalIds != null && exclusiveTeamLogoDecalIds.Any(item => item == id))
			{
				continue;
			}

			result.Add(new TeamLogoTextureInfo {id = id, image = image});
		}
		return result;
	}
}
