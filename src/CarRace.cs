/*
 * Shared base for race cars, layered on CarBase's setup steps. It switches the geometry to race
 * lighting, attaches smoke, skidmark, shadow, exhaust, crash and driver effects, and raises events
 * for braking, gear changes, acceleration, nitro and crashes so other components can react.
 * Subclasses supply the track position and may replace acceleration and traction handling.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

using CX = CarX;

public abstract class CarRace: CarBase
{
	public event Action OnBrake;
	public event Action OnGearUp;
	public event Action OnAccelerationStarted;
	public event Action<bool> OnAcceleratorPressed;
	public Action OnCrash;
	public Action OnNitroEnd;
	public Action OnNitroStart;

	public bool ManualAccel { get; set; }
	public bool NoEngineShutdown { get; set; }

	public bool IsUsingTc { get; protected set; }

	protected double ShiftingAccelCoef;

	private RendererBatcher rendererBatcher;

	protected CarRace()
	{
	}

	public virtual bool IsForwardGearType
	{
		get
		{
			return CarX.GearType == CX.GearType.Front;
		}
	}

	public virtual void UpdateAccelarationAndTractionControl(int fixedTick)
	{
	}

	/// <summary>
	/// Feeds the sound component every frame with the nitro state; cars without sound skip this.
	/// </summary>
	private void LateUpdate()
	{
		if (Sound != null)
			Sound.LateTickFull(IsNitroActive);
	}

	public void KillLights()
	{
		Geometry.LightLocators.ForEach(l => l.gameObject.SetActive(false));
	}

	public void Crash()
	{
		CrashSmoke.SetActive(true);
		OnCrash.Fire();
	}

	/// <summary>
	/// The car is disabled and hidden at once because Unity's Destroy only takes effect later in
	/// the frame.
	/// </summary>
	public void DestroyCar()
	{
		if (CarX != null)
			CarX.enabled = false;
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	protected override void InitGeometry(GameObject physics, bool lazyLoading)
	{
		base.InitGeometry(physics, lazyLoading);
		Geometry.SetRaceEnvironment();
	}

	protected override void InitWheels(CarDetails carDetails)
	{
		base.InitWheels(carDetails);

		// Smoke and skidmarks go only on the driven axle: the front wheels for front-wheel drive
		// and the rear wheels otherwise.
		bool front = carDetails.GearType == GearType.GEAR_FWD;

		var leftWheel = front ? Geometry.WheelFrontLeft : Geometry.WheelRearLeft;
		var rightWheel = front ? Geometry.WheelFrontRight : Geometry.WheelRearRight;

		var leftWheelCarX = CarX.GetWheel(front ? CX.WheelIndex.Front1 : CX.WheelIndex.Rear1);
		var rightWheelCarX = CarX.GetWheel(front ? CX.WheelIndex.Front2 : CX.WheelIndex.Rear2);

		InitWheelSmoke(leftWheel, leftWheelCarX, false);
		InitWheelSmoke(rightWheel, rightWheelCarX, true);

		PreventBreaksFromRotation(Geometry.WheelFrontRight);
		PreventBreaksFromRotation(Geometry.WheelRearRight);
		PreventBreaksFromRotation(Geometry.WheelFrontLeft);
		PreventBreaksFromRotation(Geometry.WheelRearLeft);

		// Skidmarks are skipped at the lowest quality, just as InitWheelSmoke skips smoke there.
		if (Options.QualityLevel > QualityLevel.LOW)
		{
			InitSkidmark(leftWheel, leftWheelCarX);
			InitSkidmark(rightWheel, rightWheelCarX);
		}
	}

	protected virtual void InitWheelSmoke(Wheel wheel, CX.IWheel carxWheel, bool right)
	{
		if (Options.QualityLevel == QualityLevel.LOW)
			return;
		var prefab = Resources.Load<GameObject>("CarVfx/SmokeOnStart" + (right ? "Right" : "Left"));
		var smoker = prefab.Instantiate(wheel.Locator).GetComponent<SmokeOnStart>();
		smoker.InitSmokeOnStart(new RealWheelDataForSmoke(wheel.Locator.GetComponent<CX.WheelAccessor>()));
	}

	private void InitSkidmark(Wheel wheel, CX.IWheel carxWheel)
	{
		var skidBehaviour = wheel.Locator.gameObject.AddComponent<WheelSkidmark>();
		skidBehaviour.Init(this, carxWheel, Resources.Load<Material>("CarVfx/WheelSkidmark"));
	}

	protected override void InitEffects(CarDetails details, PlayerCar playerCar)
	{
		base.InitEffects(details, playerCar);

		gameObject.AddComponent<CarShaker>();
		var shadow = Resources.Load<CarGroundShadow>("CarVfx/CarShadow").Instantiate(Geometry.BodyLocator);
		shadow.Init(this, RayTracer, null);

		GameObject exhaustFirePrefab = null;
		// The exhaust prefab is loaded on the first locator and reused, so a car with no exhaust
		// locators loads nothing.
		foreach (var loc in Geometry.ExhaustFxLocators)
		{
			if (exhaustFirePrefab == null)
				exhaustFirePrefab = Resources.Load<GameObject>("CarVfx/VfxNitro");
			exhaustFirePrefab.Instantiate(loc);
		}

		CrashSmoke = Resources.Load<GameObject>("CarVfx/smoke_hood").Instantiate(Geometry.HoodFxLocator);
		CrashSmoke.SetActive(false);

		if (Geometry.NitroNewYearFxLocator != null)
			Resources.Load<GameObject>("CarVfx/VfxNitro_ny").Instantiate(Geometry.NitroNewYearFxLocator);

		// The controller is looked up under the locator after the driver is spawned there, so the
		// driver prefab must carry it.
		if (Geometry.DriverLocator != null)
		{
			Instantiate(Resources.Load<GameObject>("CarVfx/Driver"), Geometry.DriverLocator);
			Geometry.DriverLocator.GetComponentInChildren<DriverAnimationController>().Car = this;
		}
	}

	/// <summary>
	/// A second customization throws once the batcher exists, because the batcher is added only
	/// after base customization has run.
	/// </summary>
	protected override void InitCustomization(CarCustomizationData customization)
	{
		if (rendererBatcher != null)
			throw new Exception("Unable to customize batched car");
		base.InitCustomization(customization);
		rendererBatcher = Geometry.BodyLocator.gameObject.AddComponent<RendererBatcher>();
	}

	public override void StartAcceleration()
	{
		OnAccelerationStarted.Fire();
		base.StartAcceleration();
	}

	public virtual void ApplyNitro(bool start)
	{
		IsNitroActive = start;
		if (start)
			OnNitroStart.Fire();
		else
			OnNitroEnd.Fire();
	}

	public virtual void PressAccelerator(bool accel)
	{
		OnAcceleratorPressed.Fire(accel);
	}

	public override void Brake()
	{
		OnBrake.Fire();

		base.Brake();
	}

	public void GearUp()
	{
		OnGearUp.Fire();
		Sound.PlayGearSound();
		CarX.GearUp();
		// The next acceleration starts from the engine's share of its rev limit minus 0.11. For
		// 7000 rpm against an 8000 limit, that is 0.875 - 0.11 = 0.765. Rpm is read after the gear
		// change.
		ShiftingAccelCoef = ((float)CarX.Rpm) / CarX.EngineRevLimiter - 0.11f;
		CarX.Accelerate = ShiftingAccelCoef;
	}

	public abstract float TrackPosition { get; }
}
