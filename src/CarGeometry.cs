/*
 * Gathers one car model's locators, wheels, materials and optional underglow, and prepares them
 * for a session. Serialized fields hold transforms placed on the prefab, while most body accessors
 * pass through to bodyComponents, so that field must be assigned before any of them are read. Init
 * positions the body, initializes every customizable part, resets each wheel's variant and then
 * builds the front point from the front wheel positions. InitWheelsGeometry later resizes and
 * repositions the wheels from car details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

using CV = EVTELIX.Network.Thrift.Model.CustomizationVariant;

public class CarGeometry : MonoBehaviour
{
	[SerializeField]
	private Transform bodyLocator;
	[SerializeField]
	private Transform engineLocator;
	[SerializeField]
	private Transform forcedInductionLocator;
	[SerializeField]
	private Transform drivetrainLocator;
	[SerializeField]
	private Transform intakeLocator;
	[SerializeField]
	private Transform nitrousLocator;
	[SerializeField]
	private Transform gripLocator;
	[SerializeField]
	private Transform weightLocator;
	[SerializeField]
	private Transform suspensionLocator;
	[SerializeField]
	private Transform tuningLocator;

	[SerializeField]
	private CustomizablePart[] parts;

	[SerializeField]
	private CarBodyComponents bodyComponents;

	/// <summary>
	/// Pairs a renderer with the material it shares, so that renderers can be matched to a part
	/// material by reference, as IsPaintablePart does.
	/// </summary>
	[Serializable]
	public class MeshRendererCache
	{
		[SerializeField]
		private MeshRenderer meshRenderer;
		[SerializeField]
		private Material sharedMaterial;

		public MeshRendererCache(MeshRenderer meshRenderer, Material sharedMaterial)
		{
			this.meshRenderer = meshRenderer;
			this.sharedMaterial = sharedMaterial;
		}

		public MeshRenderer MeshRenderer { get { return meshRenderer; } }
		public Material SharedMaterial { get { return sharedMaterial; } }
	}
	public Transform BodyLocator { get { return bodyLocator; } }

	public Transform FrontLocator { get; private set; } // fake point, moved forward

	public Transform EngineLocator { get { return engineLocator; } }
	public Transform ForcedInductionLocator { get { return forcedInductionLocator; } }
	public Transform DrivetrainLocator { get { return drivetrainLocator; } }
	public Transform IntakeLocator { get { return intakeLocator; } }
	public Transform NitrousLocator { get { return nitrousLocator; } }
	public Transform GripLocator { get { return gripLocator; } }
	public Transform WeightLocator { get { return weightLocator; } }
	public Transform SuspensionLocator { get { return suspensionLocator; } }
	public Transform TuningLocator { get { return tuningLocator; } }

	public Transform DriverLocator { get { return bodyComponents.DriverLocator; } }
	public Transform HoodFxLocator { get { return bodyComponents.HoodFxLocator; } }
	public IEnumerable<Transform> ExhaustFxLocators { get { return bodyComponents.ExhaustFxLocators; } }
	public Transform NitroNewYearFxLocator { get { return bodyComponents.NitroNewYearFxLocator; } }
	public Transform FrontFlareLeftLocator { get { return bodyComponents.FrontFlareLeftLocator; } }
	public Transform FrontFlareRightLocator { get { return bodyComponents.FrontFlareRightLocator; } }
	public Transform FrontLightLeftLocator { get { return bodyComponents.FrontLightLeftLocator; } }
	public Transform FrontLightRightLocator { get { return bodyComponents.FrontLightRightLocator; } }
	public Transform RearLightLocator { get { return bodyComponents.RearLightLocator; } }
	public IEnumerable<Transform> FlareLocators { get { return bodyComponents.FlareLocators; } }
	public IEnumerable<Transform> LightLocators { get { return bodyComponents.LightLocators; } }
	public IEnumerable<MeshRendererCache> MeshRenderers { get { return bodyComponents.MeshRenderers; } }
	public Material WindowMaterial { get { return bodyComponents.WindowMaterial; } }

	[SerializeField]
	private Material[] stockPaintMaterials;

	public Material[] StockPaintMaterials { get { return stockPaintMaterials; } }

	/// <summary>
	/// Wheels are expected in the order front-left, front-right, rear-left, rear-right, and these
	/// four accessors and GetWheel all index that same list.
	/// </summary>
	public Wheel WheelFrontLeft { get { return bodyComponents.Wheels[0]; } }
	public Wheel WheelFrontRight { get { return bodyComponents.Wheels[1]; } }
	public Wheel WheelRearLeft { get { return bodyComponents.Wheels[2]; } }
	public Wheel WheelRearRight { get { return bodyComponents.Wheels[3]; } }
	public IEnumerable<Wheel> Wheels { get { return bodyComponents.Wheels; } }

	public bool HasWindows { get { return WindowMaterial != null; } }

	public bool HasUnderglow { get { return Underglow != null; } }
	public CarUnderglow Underglow { get; private set; }

	public Bounds Bounds { get; private set; }

	public CarX.IRayTracer RayTracer { get; private set; }

	private Dictionary<CV, Material> stockPaintVariants = null;
	/// <summary>
	/// Built once on first read and then cached, so later changes to the stock paint array are not
	/// picked up.
	/// </summary>
	public Dictionary<CV, Material> StockPaintVariants
	{
		get
		{
			if (stockPaintVariants == null)
			{
				stockPaintVariants = new Dictionary<CV, Material>();
				foreach (var mtl in StockPaintMaterials)
				{
					// Only materials whose name is exactly one character long are parsed. The
					// parse ignores case and throws if the name matches no variant, and a later
					// material with the same variant replaces an earlier one.
					if (mtl.name.Length != 1) continue;
					var variant = (CV) Enum.Parse(typeof (CV), mtl.name, true);
					stockPaintVariants[variant] = mtl;
				}
			}
			return stockPaintVariants;
		}
	}

	/// <summary>
	/// Matches case-insensitively on the shader name, so any shader with "carpaint" anywhere in its
	/// name counts.
	/// </summary>
	public static bool IsCarPaint(Shader shader)
	{
		return shader.name.ToLower().Contains("carpaint");
	}

	/// <summary>
	/// Both the material name and its shader name must contain "carpaint".
	/// </summary>
	public static bool IsCarPaint(Material material)
	{
		return material.name.ToLower().Contains("carpaint") && IsCarPaint(material.shader);
	}

	/// <summary>
	/// Parts load from the folder "Cars/&lt;object name&gt;/", for example "Cars/Sedan/" for an
	/// object named Sedan. The front point is placed last because it reads the wheel locators.
	/// </summary>
	public void Init(Vector3 postion, Bounds bounds, bool lazyLoading, CarX.IRayTracer rayTracer)
	{
		RayTracer = rayTracer;
		BodyLocator.localPosition = postion;
		Bounds = bounds;

		var path = string.Format("Cars/{0}/", transform.name);
		foreach(var part in parts) part.Init(bodyComponents, path, lazyLoading);

		InitWheelCurrentVariants();
		InitFrontLocator();
	}

	public void InitWheelCurrentVariants()
	{
		foreach (var wheel in Wheels)
			wheel.InitCurrentVariant();
	}

	/// <summary>
	/// Front and rear axles take separate tyre sizes. Positions come from carDetails.Wheels entries
	/// 0 to 3 when that array is present, so it then needs four entries; otherwise each wheel keeps
	/// its locator's current local position.
	/// </summary>
	public void InitWheelsGeometry(CarDetails carDetails)
	{
		InitWheelCurrentVariants();

		WheelFrontLeft.SetSize(carDetails.TyresFrontDiam, carDetails.TyresFrontProfile, carDetails.TyresFrontWidth);
		WheelFrontRight.SetSize(carDetails.TyresFrontDiam, carDetails.TyresFrontProfile, carDetails.TyresFrontWidth);
		WheelRearLeft.SetSize(carDetails.TyresRearDiam, carDetails.TyresRearProfile, carDetails.TyresRearWidth);
		WheelRearRight.SetSize(carDetails.TyresRearDiam, carDetails.TyresRearProfile, carDetails.TyresRearWidth);

		for (var i = 0; i < 4; i++)
		{
			var pos = carDetails.Wheels != null ? carDetails.Wheels[i].ToVector3() : GetWheel(i).Locator.localPosition;
			GetWheel(i).SetPosition(pos);
		}
	}

	/// <summary>
	/// Returns early when an underglow exists, so repeated calls never stack effects. The prefab is
	/// loaded from Resources and parented under the body locator.
	/// </summary>
	public void AddUnderglow()
	{
		if(HasUnderglow)
			return;

		Underglow = ObjectExtensions.Instantiate(Resources.Load<CarUnderglow>("CarVfx/CarUnderglow"), bodyLocator);
		Underglow.Init(this);
	}
	/// <summary>
	/// Clearing the reference lets HasUnderglow report false and lets AddUnderglow create the
	/// effect again.
	/// </summary>
	public void RemoveUnderglow()
	{
		if(!HasUnderglow)
			return;
		Destroy(Underglow.gameObject);
		Underglow = null;
	}

	public void SetGarageEnvironment()
	{
		bodyComponents.SetGarageEnvironment();
	}
	public void SetRaceEnvironment()
	{
		bodyComponents.SetRaceEnvironment();
	}

	/// <summary>
	/// Creates a new child object on each call, placed midway between the front wheel locators and
	/// aligned with the front-left wheel. For example, wheels at x -0.8 and 0.8 give a point at x
	/// 0.
	/// </summary>
	private void InitFrontLocator()
	{
		FrontLocator = (new GameObject("front_point")).transform;
		FrontLocator.SetParent(transform);
		FrontLocator.SetPositionAndRotation((WheelFrontLeft.Locator.position + WheelFrontRight.Locator.position) * 0.5f, WheelFrontLeft.Locator.rotation);
	}

	public bool ContainsPartMaterial(Material material)
	{
		return bodyComponents.ContainsPartMaterial(material);
	}

	public Material GetPartMaterial(CarPart part)
	{
		return bodyComponents.GetPartMaterial(part);
	}

	/// <summary>
	/// ALL is always paintable and wheel parts never are. Any other part qualifies only if it has a
	/// material and at least one renderer sharing that exact material sits on an active object, so
	/// a hidden panel is not paintable.
	/// </summary>
	public bool IsPaintablePart(CarPart part)
	{
		if (part == CarPart.ALL) return true;
		if (part == CarPart.FRONT_WHEELS || part == CarPart.REAR_WHEELS) return false;
		var mat = GetPartMaterial(part);
		return mat != null && MeshRenderers.Any(r => r.SharedMaterial == mat && r.MeshRenderer.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// Returns the first part whose slot matches, or null when none does.
	/// </summary>
	public CustomizablePart GetPart(CarPart part)
	{
		return parts.FirstOrDefault(p => p.Part == part);
	}

	public Wheel GetWheel(int index)
	{
		return bodyComponents.Wheels[index];
	}
}
