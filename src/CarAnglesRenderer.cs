/*
 * Renders a fixed set of PNG screenshots of the garage's current car by turning the car on its
 * podium and moving this object's camera. RenderScreenShotsFromAllAngles is the only entry point:
 * Init collects the environment, car and camera and fixes one timestamp, so every shot of a run
 * lands in the same folder. The camera is then placed in three poses (straight, pitched 15
 * degrees, top), and the car is rotated through carRenderAngles for the first two and shot once
 * for the top view. Each pose writes angleName, which becomes part of every file name shot in that
 * pose.
 */
using UnityEngine;

public class CarAnglesRenderer : MonoBehaviour  {

	[SerializeField] int screenshotsWidth = 1280;
	[SerializeField] int screenshotsHeight = 720;

	/// <summary>
	/// Yaw angles in degrees applied to the car around its Y axis; the straight and angled poses
	/// each produce one image per entry, so the defaults give 8 + 8 + 1 top = 17 files.
	/// </summary>
	[SerializeField] float[] carRenderAngles = new float[] { 0, 45, 90, 135, 180, 225, 270, 315 };

	/// <summary>
	/// Camera positions sit on the negative X axis (or straight above for the top view);
	/// SetCameraAngle's 90 degree yaw turns the camera to look along +X toward the origin.
	/// </summary>
	Vector3 cameraStraightPosition = new Vector3(-8.661f, 0.753f, 0);
	Vector3 cameraAngledPosition = new Vector3(-8.82f, 3.41f, 0);
	Vector3 cameraTopPosition = new Vector3(0, 7.5f, 0);

	float cameraAngledAngle = 15f;
	string angleName = "0";

	readonly string PATH = "Screenshots/";
	/// <summary>
	/// Cars whose Details.Length is at least this value get the camera pulled back one unit for
	/// their shots.
	/// </summary>
	const int BIG_CAR_LENGTH = 4750;
	string timeOfRender;
	CarGarage currentCar;
	EVTELIX.PlayerCars.PlayerCar currentPlayerCar;
	AbstractGarageEnvironment environment;
	Camera renderCamera;
	float resolutionScaler;


	[Inject] CarPictureRenderer carPictureRenderer;
	[Inject] EnvironmentManager environmentManager;


	void Awake()
	{
		DependencyInjector.Inject(this);
	}

	void Init()
	{
		// The object is activated for the run and deactivated again at the end of
		// RenderScreenShotsFromAllAngles.
		this.gameObject.SetActive(true);

		environment = environmentManager.GetAbstractGarageEnvironment();
		currentCar = environment.CurrentCar;
		currentPlayerCar = environment.CurrentPlayerCar;

		renderCamera = GetComponent<Camera>();
		// Computed once per run, so all shots share one folder, Screenshots//<timestamp>.
		timeOfRender = System.DateTime.Now.ToString("yyyy-MM-dd_H.mm.ss");
	}

	public void RenderScreenShotsFromAllAngles()
	{
		Init();
		// Ratio of the requested height to the height a 16:9 image of the same width would have.
		// For 1280x720: 1280/16*9 = 720, so the scaler is 1; for 1280x1024 it is 1024/720 ≈ 1.42,
		// and every camera position is pushed that much farther out to keep the car in frame in a
		// taller image.
		resolutionScaler = screenshotsHeight / ((((float)screenshotsWidth) / 16 * 9));

		// Each pose setter must run before its render calls, because the renders read angleName
		// and the camera's current position.
		SetStraigntCameraTransform();
		RenderAllCarAngles();

		SetAngledCameraTransform();
		RenderAllCarAngles();

		SetTopCameraTransform();
		RenderScreenShotForAngle(0);

		this.gameObject.SetActive(false);
	}

	private void RenderAllCarAngles()
	{
		environment.podiumTransform.localRotation = new Quaternion(0,0,0,0);

		for (int i = 0; i < carRenderAngles.Length; i++)
		{
			RenderScreenShotForAngle(carRenderAngles[i]);
		}
	}

	void SetStraigntCameraTransform()
	{
		angleName = "0";
		renderCamera.transform.localPosition = cameraStraightPosition * resolutionScaler;
		SetCameraAngle(0);
	}

	void SetAngledCameraTransform()
	{
		angleName = "15";
		renderCamera.transform.localPosition = cameraAngledPosition * resolutionScaler;
		SetCameraAngle(cameraAngledAngle);
	}

	void SetTopCameraTransform()
	{
		angleName = "top";
		renderCamera.transform.localPosition = cameraTopPosition * resolutionScaler;
		SetCameraAngle(90);
	}

	void SetCameraAngle(float angleX)
	{
		// Rotation is reset before Rotate so the angles are absolute rather than added to the
		// previous pose; pitch angleX tilts the camera down (90 looks straight down) and yaw 90
		// faces +X.
		renderCamera.transform.localRotation = new Quaternion();
		renderCamera.transform.Rotate(new Vector3(angleX, 90, 0));
	}

	void RenderScreenShotForAngle(float carAngle)
	{
		// Same reset-then-rotate pattern as the camera, so carAngle is an absolute yaw.
		currentCar.transform.localRotation = new Quaternion();
		currentCar.transform.Rotate(new Vector3(0, carAngle, 0));

		// The position is saved so the big-car pull-back below is undone after the shot and does
		// not pile up across angles.
		Vector3 cameraPosition = renderCamera.transform.localPosition;
		if (currentPlayerCar.Details.Length >= BIG_CAR_LENGTH)
		{
			// Moves the camera one unit opposite its facing direction.
			renderCamera.transform.localPosition -= renderCamera.transform.rotation * Vector3.forward;

		}

		// File name is asset name, pose name and yaw, e.g. an asset "x" in the angled pose at 45
		// degrees gives "x_15_45".
		carPictureRenderer.RenderAndSavePNG(PATH + "/" + timeOfRender,
																				currentPlayerCar.AssetName + "_" + angleName + "_" + carAngle,
																				renderCamera,
																				screenshotsWidth, screenshotsHeight);
		renderCamera.transform.localPosition = cameraPosition;

		print("Screenshot saved to " + PATH + "/" + timeOfRender);
	}
		
}
