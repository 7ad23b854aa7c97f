using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using UnityEngine;

/// <summary>
/// The player's drift controls layout, kept in the profile: one steering scheme, one acceleration
/// scheme, the brake and the handbrake, each with its rect in reference-resolution units (centre and
/// size, measured from the bottom-left corner).
/// </summary>
public class DriftControlManager
{
	// Resolution the default control sizes are given in.
	private static readonly Vector2 DefaultResolution = new Vector2(1920, 1080);

	private static readonly DriftHudControl[] SteeringControls =
	{
		DriftHudControl.WHEEL, DriftHudControl.STEERING_SLIDER, DriftHudControl.GYROSCOPE, DriftHudControl.LEFT_ARROW, DriftHudControl.RIGHT_ARROW
	};

	private static readonly DriftHudControl[] AccelerationControls =
	{
		DriftHudControl.ACCELERATION_PEDAL, DriftHudControl.ACCELERATION_SLIDER, DriftHudControl.AUTO_ACCELERATION
	};

	private static readonly DriftHudControl[] DefaultControls =
	{
		DriftHudControl.WHEEL, DriftHudControl.ACCELERATION_PEDAL, DriftHudControl.BRAKE_PEDAL, DriftHudControl.HANDBRAKE
	};

	[Inject]
	private Settings settings;
	[Inject]
	private UIManager uiManager;

	public DriftControlsConfig DriftControlsConfig
	{
		get { return settings.Profile.DriftControlsConfig; }
	}

	public bool Contains(DriftHudControl control)
	{
		return DriftControlsConfig != null && DriftControlsConfig.Controls != null && DriftControlsConfig.Controls.Any(c => c.Control == control);
	}

	/// <summary>
	/// A missing layout, one without exactly one steering and one acceleration scheme, or one whose
	/// placement is not valid is replaced by the default layout.
	/// </summary>
	public void ValidateConfigSetup()
	{
		DriftControlsConfig config = DriftControlsConfig;
		if (config == null || config.Controls == null)
		{
			settings.Profile.DriftControlsConfig = CreateDefaultConfig();
			return;
		}

		List<DriftHudControl> controls = config.Controls.Select(c => c.Control).ToList();
		bool arrows = controls.Contains(DriftHudControl.LEFT_ARROW) || controls.Contains(DriftHudControl.RIGHT_ARROW);
		int steeringSchemes = controls.Count(c => SteeringControls.Contains(c) && c != DriftHudControl.LEFT_ARROW && c != DriftHudControl.RIGHT_ARROW) + (arrows ? 1 : 0);
		bool validArrows = !arrows || (controls.Contains(DriftHudControl.LEFT_ARROW) && controls.Contains(DriftHudControl.RIGHT_ARROW));

		if (steeringSchemes != 1 || !validArrows || controls.Count(AccelerationControls.Contains) != 1
			|| !controls.Contains(DriftHudControl.BRAKE_PEDAL) || !controls.Contains(DriftHudControl.HANDBRAKE)
			|| controls.Distinct().Count() != controls.Count)
		{
			settings.Profile.DriftControlsConfig = CreateDefaultConfig();
		}
		else if (!IsPlacementConfigValid())
		{
			ResetPlacements();
		}
	}

	/// <summary>
	/// Valid when every shown control lies inside the reference resolution and no two of them
	/// overlap.
	/// </summary>
	public bool IsPlacementConfigValid()
	{
		Vector2 resolution = ReferenceResolution;
		List<Rect> rects = DriftControlsConfig.Controls.Where(c => !c.Control.IsHidden()).Select(c => ToRect(c.Rect)).ToList();

		for (int i = 0; i < rects.Count; i++)
		{
			if (rects[i].xMin < 0 || rects[i].yMin < 0 || rects[i].xMax > resolution.x || rects[i].yMax > resolution.y)
			{
				return false;
			}
			for (int j = i + 1; j < rects.Count; j++)
			{
				if (rects[i].Overlaps(rects[j]))
				{
					return false;
				}
			}
		}
		return true;
	}

	public void ResetPlacements()
	{
		foreach (DriftControlSetup setup in DriftControlsConfig.Controls)
		{
			setup.Rect = CreateDefaultRect(setup.Control);
		}
	}

	public void SwapSteeringControl(DriftHudControl control)
	{
		SwapControl(SteeringControls, control);
		// The arrows come as a pair.
		if (control == DriftHudControl.LEFT_ARROW || control == DriftHudControl.RIGHT_ARROW)
		{
			AddControl(DriftHudControl.LEFT_ARROW);
			AddControl(DriftHudControl.RIGHT_ARROW);
		}
	}

	public void SwapAccelerationControl(DriftHudControl control)
	{
		SwapControl(AccelerationControls, control);
	}

	private void SwapControl(DriftHudControl[] scheme, DriftHudControl control)
	{
		DriftControlsConfig.Controls.RemoveAll(c => scheme.Contains(c.Control) && c.Control != control);
		AddControl(control);
	}

	private void AddControl(DriftHudControl control)
	{
		if (!Contains(control))
		{
			DriftControlsConfig.Controls.Add(new DriftControlSetup { Control = control, Rect = CreateDefaultRect(control) });
		}
	}

	private DriftControlsConfig CreateDefaultConfig()
	{
		return new DriftControlsConfig
		{
			Controls = DefaultControls.Select(c => new DriftControlSetup { Control = c, Rect = CreateDefaultRect(c) }).ToList()
		};
	}

	private Vector2 ReferenceResolution
	{
		get
		{
			Vector2 resolution = uiManager.CanvasScaler != null ? uiManager.CanvasScaler.referenceResolution : Vector2.zero;
			return resolution.x > 0 && resolution.y > 0 ? resolution : DefaultResolution;
		}
	}

	/// <summary>
	/// Default centre as a share of the reference resolution and size in units of the default
	/// resolution.
	/// </summary>
	private DriftControlRect CreateDefaultRect(DriftHudControl control)
	{
		Vector2 position;
		Vector2 size;
		switch (control)
		{
			case DriftHudControl.WHEEL:
				position = new Vector2(0.15f, 0.27f); size = new Vector2(400, 400); break;
			case DriftHudControl.STEERING_SLIDER:
				position = new Vector2(0.2f, 0.15f); size = new Vector2(600, 200); break;
			case DriftHudControl.LEFT_ARROW:
				position = new Vector2(0.08f, 0.2f); size = new Vector2(250, 250); break;
			case DriftHudControl.RIGHT_ARROW:
				position = new Vector2(0.23f, 0.2f); size = new Vector2(250, 250); break;
			case DriftHudControl.ACCELERATION_PEDAL:
				position = new Vector2(0.91f, 0.22f); size = new Vector2(250, 350); break;
			case DriftHudControl.ACCELERATION_SLIDER:
				position = new Vector2(0.92f, 0.3f); size = new Vector2(200, 500); break;
			case DriftHudControl.BRAKE_PEDAL:
				position = new Vector2(0.76f, 0.15f); size = new Vector2(250, 250); break;
			case DriftHudControl.HANDBRAKE:
				position = new Vector2(0.76f, 0.42f); size = new Vector2(250, 200); break;
			default:
				position = new Vector2(0.5f, 0.5f); size = new Vector2(100, 100); break;
		}

		Vector2 resolution = ReferenceResolution;
		var rect = new DriftControlRect { Position = new Vector2F(), Size = new Vector2F() };
		rect.Position.Copy(Vector2.Scale(position, resolution));
		// The sizes are for the default resolution and scale with the reference one.
		rect.Size.Copy(Vector2.Scale(size, new Vector2(resolution.x / DefaultResolution.x, resolution.y / DefaultResolution.y)));
		return rect;
	}

	private static Rect ToRect(DriftControlRect rect)
	{
		Vector2 size = rect.Size;
		return new Rect((Vector2)rect.Position - size / 2, size);
	}
}
