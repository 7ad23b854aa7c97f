/*
 * Holds the references a car body needs at runtime: effect and light locators set in the
 * inspector, plus wheels and mesh renderers collected from part variants as they load. Wheels are
 * gathered from under a given parent into separate front and rear lists. Renderers are cached with
 * their material when first seen, and entries whose renderer has been destroyed are dropped only
 * when MeshRenderers is read. The garage and race object sets are switched as two opposite groups,
 * and paint materials are looked up by the numeric value of a CarPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The car body's locators, wheels, renderers and paintable materials. Part variants register
/// what they bring as they load: wheels by their parent, other parts by their renderers.
/// </summary>
[Serializable]
public class CarBodyComponents
{
	[SerializeField]
	private Transform driverLocator;
	[SerializeField]
	private Transform hoodFxLocator;
	[SerializeField]
	private Transform[] exhaustFxLocators = new Transform[0];
	[SerializeField]
	private Transform nitroNewYearFxLocator;
	[SerializeField]
	private Transform frontFlareLeftLocator;
	[SerializeField]
	private Transform frontFlareRightLocator;
	[SerializeField]
	private Transform frontLightLeftLocator;
	[SerializeField]
	private Transform frontLightRightLocator;
	[SerializeField]
	private Transform rearLightLocator;
	[SerializeField]
	private Material windowMaterial;
	// Indexed by CarPart; a null entry is a part without its own paint material.
	[SerializeField]
	private Material[] partMaterials = new Material[0];
	[SerializeField]
	private GameObject[] garageObjects = new GameObject[0];
	[SerializeField]
	private GameObject[] raceObjects = new GameObject[0];
	[SerializeField]
	private List<Wheel> frontWheels = new List<Wheel>();
	[SerializeField]
	private List<Wheel> rearWheels = new List<Wheel>();
	[SerializeField]
	private List<CarGeometry.MeshRendererCache> meshRenderers = new List<CarGeometry.MeshRendererCache>();

	public Transform DriverLocator { get { return driverLocator; } }
	public Transform HoodFxLocator { get { return hoodFxLocator; } }
	public IEnumerable<Transform> ExhaustFxLocators { get { return exhaustFxLocators; } }
	public Transform NitroNewYearFxLocator { get { return nitroNewYearFxLocator; } }
	public Transform FrontFlareLeftLocator { get { return frontFlareLeftLocator; } }
	public Transform FrontFlareRightLocator { get { return frontFlareRightLocator; } }
	public Transform FrontLightLeftLocator { get { return frontLightLeftLocator; } }
	public Transform FrontLightRightLocator { get { return frontLightRightLocator; } }
	public Transform RearLightLocator { get { return rearLightLocator; } }
	public Material WindowMaterial { get { return windowMaterial; } }

	public IEnumerable<Transform> FlareLocators
	{
		// Unassigned locators are filtered out, so callers may get fewer than two.
		get { return new[] { frontFlareLeftLocator, frontFlareRightLocator }.Where(t => t != null); }
	}

	public IEnumerable<Transform> LightLocators
	{
		get { return new[] { frontLightLeftLocator, frontLightRightLocator, rearLightLocator }.Where(t => t != null); }
	}

	// Renderers of parts since destroyed (a swapped variant) drop out.
	public IEnumerable<CarGeometry.MeshRendererCache> MeshRenderers
	{
		get
		{
			// Unity's overloaded null check makes destroyed renderers compare equal to null, so
			// each read prunes the stored list itself, not just the returned view.
			meshRenderers.RemoveAll(r => r.MeshRenderer == null);
			return meshRenderers;
		}
	}

	// Front wheels first, then rear: front-left, front-right, rear-left, rear-right.
	public List<Wheel> Wheels { get { return frontWheels.Concat(rearWheels).ToList(); } }

	public void AddFrontWheels(Transform parent)
	{
		AddWheels(frontWheels, parent);
	}

	public void AddRearWheels(Transform parent)
	{
		AddWheels(rearWheels, parent);
	}

	public void AddComponents(GameObject go)
	{
		foreach (var renderer in go.GetComponentsInChildren<MeshRenderer>(true))
		{
			// Renderers without a material are skipped, and a renderer already cached is not added
			// twice, so registering the same object again adds nothing.
			if (renderer.sharedMaterial == null || meshRenderers.Any(r => r.MeshRenderer == renderer))
				continue;
			// The cache keeps the shared material the renderer has at the moment it is registered.
			meshRenderers.Add(new CarGeometry.MeshRendererCache(renderer, renderer.sharedMaterial));
		}
	}

	public void SetGarageEnvironment()
	{
		SetEnvironment(true);
	}

	public void SetRaceEnvironment()
	{
		SetEnvironment(false);
	}

	public bool ContainsPartMaterial(Material material)
	{
		return material != null && partMaterials.Contains(material);
	}

	public Material GetPartMaterial(CarPart part)
	{
		var index = (int) part;
		// A part whose index lies past the end of the array gives null, the same result as a part
		// with a null entry.
		return index < partMaterials.Length ? partMaterials[index] : null;
	}

	private static void AddWheels(List<Wheel> wheels, Transform parent)
	{
		// Inactive children are included; the Contains check keeps a wheel in the list once even
		// if the same parent is passed again.
		foreach (var wheel in parent.GetComponentsInChildren<Wheel>(true))
		{
			if (!wheels.Contains(wheel))
				wheels.Add(wheel);
		}
	}

	private void SetEnvironment(bool garage)
	{
		// Null slots in either array are skipped; garage objects are active exactly when race
		// objects are not.
		foreach (var go in garageObjects)
			if (go != null) go.SetActive(garage);
		foreach (var go in raceObjects)
			if (go != null) go.SetActive(!garage);
	}
}
