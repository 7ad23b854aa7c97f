/*
 * Init runs a fixed chain of virtual steps that subclasses override. Physics components are cloned
 * from the physics prefab onto this object, and the CarX description is built from CarDetails and
 * scaled by the surface friction. Geometry, effects and customization are added after that, and
 * the body is stopped last. Driving calls set CarX's accelerate and brake inputs, and the
 * read-only properties pass CarX's values through.
 */
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

using CX = CarX;

/// <summary>
/// A car built from a geometry object and a physics prefab: holds the physics car, body, sound,
/// effects and customization.
/// </summary>
public abstract class CarBase : MonoBehaviour
{
	/// <summary>
	/// SurfaceDetails.FrictionMultiplier is divided by this before it scales the axles' friction.
	/// </summary>
	private const float Fixed = network_commonConstants.FIXED_FLOAT_PRECISION;

	public CARXCar CarX { get; private set; }
	public CarGeometry Geometry { get; private set; }
	public Rigidbody Rigidbody { get; private set; }
	public CarSound Sound { get; protected set; }
	public CarVfx CarVfx { get; private set; }
	public CarCustomizationApplier CustomizationApplier { get; private set; }
	public CX.IRayTracer RayTracer { get; protected set; }
	public bool IsOpponent { get; set; }
	public bool IsNitroActive { get; protected set; }

	protected GameObject CrashSmoke { get; set; }
	protected float NitroTorqueBonus { get; private set; }
	protected float NitroDuration { get; private set; }

	public Transform FrontLocator { get { return Geometry.FrontLocator; } }

	public virtual float SpeedKMH { get { return CarX.SpeedKmh; } }
	/// <summary>
	/// km/h divided by 3.6 gives m/s; 90 km/h is 25 m/s.
	/// </summary>
	public virtual float Speed { get { return CarX.SpeedKmh / 3.6f; } }
	public virtual int Gear { get { return CarX.Gear; } }
	public virtual float Rpm { get { return CarX.Rpm; } }
	public virtual float Load { get { return CarX.Load; } }
	public virtual float Steer { get { return CarX.Steer; } }

	public virtual double Accelerate
	{
		get { return CarX.Accelerate; }
		set { CarX.Accelerate = (float)value; }
	}

	/// <summary>
	/// Builds the car: physics components are copied from the physics prefab, then wheels,
	/// geometry, effects and customization follow in that order.
	/// </summary>
	public void Init(GameObject physics, CarDetails details, PlayerCar playerCar, CarCustomizationData customization, SurfaceDetails surfaceDetails, bool lazyLoading)
	{
		Geometry = GetComponent<CarGeometry>();
		// Must run before InitPhysics, which configures the CARXCar copied here.
		CopyComponents(physics);
		InitPhysics(details, surfaceDetails);
		InitGeometry(physics, lazyLoading);
		InitEffects(details, playerCar);
		InitCustomization(customization);
		// Runs last, so the body starts at rest once everything else is in place.
		StabilizePhysics();
	}

	protected virtual void CopyComponents(GameObject physics)
	{
		CarX = CopyComponent(physics.GetComponent<CARXCar>());
		Sound = CopyComponent(physics.GetComponent<CarSound>());
	}

	protected T CopyComponent<T>(T source) where T : Component
	{
		// A component missing from the prefab yields null, so CarX or Sound can be null
		// afterwards.
		if (source == null)
			return null;
		var copy = (T)gameObject.AddComponent(source.GetType());
		// Only fields that JsonUtility serializes, public or [SerializeField], are carried over to
		// the copy.
		JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(source), copy);
		return copy;
	}

	protected void InitRigidbody()
	{
		Rigidbody = GetComponent<Rigidbody>();
		if (Rigidbody == null)
			Rigidbody = gameObject.AddComponent<Rigidbody>();
	}

	protected virtual void InitPhysics(CarDetails details, SurfaceDetails surfaceDetails = null)
	{
		InitRigidbody();
		var desc = details.ToCarDesc();
		if (surfaceDetails != null)
		{
			// Both axles are scaled by the same factor; a value equal to Fixed leaves friction
			// unchanged, and half of it halves friction.
			desc.frontAxle.frictionMultiplier *= surfaceDetails.FrictionMultiplier / Fixed;
			desc.rearAxle.frictionMultiplier *= surfaceDetails.FrictionMultiplier / Fixed;
		}
		CarX.SetCarDesc(desc);
		RayTracer = new CX.Internal.DefaultRayTracer(LayerMask.GetMask("Road"));
		// Wheel geometry is set before InitWheels, which subclasses override and which does
		// nothing here.
		InitWheelsGeometry(details);
		InitWheels(details);
	}

	protected void InitWheelsGeometry(CarDetails details)
	{
		Geometry.InitWheelsGeometry(details);
	}

	protected virtual void InitWheels(CarDetails carDetails)
	{
	}

	/// <summary>
	/// The brake support is moved under the wheel locator so it stays still while the rim spins.
	/// </summary>
	protected void PreventBreaksFromRotation(Wheel wheel)
	{
		if (wheel.Support != null)
			wheel.Support.SetParent(wheel.Locator, true);
	}

	/// <summary>
	/// Height of the car that puts the bottom of the given wheel on the ground (y = 0).
	/// </summary>
	protected float CalculateInitPositionY(Wheel wheel)
	{
		// With the car at y 1.0, the wheel locator at 0.8 and a radius of 0.3, the wheel bottom is
		// at 0.5, so the car goes to 0.5.
		return transform.position.y - (wheel.Locator.position.y - wheel.Radius);
	}

	protected virtual void InitGeometry(GameObject physics, bool lazyLoading)
	{
		var box = physics.GetComponentInChildren<BoxCollider>();
		// Without a BoxCollider in the physics prefab, the bounds shrink to a zero-size box at the
		// body locator.
		var bounds = box != null ? new Bounds(box.center, box.size) : new Bounds(Geometry.BodyLocator.localPosition, Vector3.zero);
		Geometry.Init(Geometry.BodyLocator.localPosition, bounds, lazyLoading, RayTracer);
	}

	protected virtual void InitEffects(CarDetails details, PlayerCar playerCar)
	{
		CarVfx = gameObject.AddComponent<CarVfx>();
	}

	protected virtual void InitCustomization(CarCustomizationData customization)
	{
		CustomizationApplier = gameObject.AddComponent<CarCustomizationApplier>();
		if (customization != null)
			CustomizationApplier.ApplyAll(customization);
	}

	protected virtual void StabilizePhysics()
	{
		Rigidbody.velocity = Vector3.zero;
	}

	public virtual void SetStartPosition(Vector3 pos)
	{
		transform.position = pos;
	}

	public virtual bool IsEngineWorks()
	{
		return CarX.IsEngineWorks;
	}

	public virtual bool EngineTurboCharged()
	{
		return CarX.GetCarDesc().engine.turboCharged;
	}

	public virtual void GetEngineTurboParams(out float curTurboPressure, out float blowOff)
	{
		curTurboPressure = CarX.TurboPressure;
		blowOff = CarX.BlowOff;
	}

	public virtual float GetSkidVolume(CX.WheelIndex index)
	{
		return CarX.GetWheel(index).GetSkidVolume();
	}

	public virtual bool CarStarted()
	{
		// Started means the engine is running and the speed is above Mathf.Epsilon, so a car that
		// is running but standing still is not started.
		return IsEngineWorks() && SpeedKMH > Mathf.Epsilon;
	}

	public virtual void StartEngine()
	{
		CarX.StartEngine();
	}

	public void StopEngine()
	{
		CarX.StopEngine();
	}

	public virtual void StartAcceleration()
	{
		// Releases any brake left on by Brake() before full throttle.
		CarX.Brake = 0;
		Accelerate = 1;
	}

	public virtual void StopAcceleration()
	{
		Accelerate = 0;
	}

	public virtual void Brake()
	{
		Accelerate = 0;
		CarX.Brake = 1;
	}

	public void SetNitroData(float torqueBonus, float duration)
	{
		NitroTorqueBonus = torqueBonus;
		NitroDuration = duration;
	}

	public void FadeSound()
	{
		// Cars without a CarSound on their physics prefab skip the fade.
		if (Sound != null)
			Sound.FadeOut();
	}
}
