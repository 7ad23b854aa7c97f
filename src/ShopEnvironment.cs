/*
 * Shop scene environment, plus the orbiting camera used by garage scenes. ShopEnvironment renders
 * and saves thumbnails for stock cars that need their own picture, and spawns screenshot objects.
 * GarageCameraMover keeps a desired camera pose set by SetDesired or UpdateDesired and eases the
 * shown pose toward it in LateUpdate. It adds clamped gyro offsets and applies an off-center
 * perspective projection. Init and InstantDesired jump straight to the desired pose.
 */
using EVTELIX.Util;
using UnityEngine;
using EVTELIX;

public class ShopEnvironment : AbstractGarageEnvironment
{
    [Inject]
    private Settings settings;

    [Inject]
    private CarPictureRenderer pictureRenderer;

    [SerializeField]
    private ScreenshotRoot screenshotPrefab;
    
    [SerializeField]
    private Camera shopThumbnailCamera;

    public ScreenshotRoot SpawnScreenshot()
    {
        // Each call creates a new instance; keeping or destroying it is up to the caller.
        return Instantiate(screenshotPrefab);
    }

    protected override void RenderThumbnail() {
        if (CurrentStockCar == null) {
            return;
        }

        string thumbnailName;
        // Only tuning-atelier cars, named by AdditionalAssetName, and custom builds, named by
        // their Id, get shop thumbnails; a plain stock car returns without rendering.
        if (CurrentStockCar.TuningAtelier.HasValue) {
            thumbnailName = CurrentStockCar.AdditionalAssetName;
        }
        else if (CurrentCustomBuiltCar != null) {
            thumbnailName = CurrentCustomBuiltCar.Id;
        }
        else {
            return;
        }

        if (!CarAssetManager.IsCarThumbnailsExists(thumbnailName)) {
            pictureRenderer.RenderAndSaveThumbnail(thumbnailName, new Vector2(CurrentStockCar.Details.Length, CurrentStockCar.Details.Height), shopThumbnailCamera);
        }
    }
}

public class GarageCameraMover : MonoBehaviour
{
    public Camera mainCamera;

    public float fadeTime = 0.5f;

    /// <summary>
    /// Gyro offsets build up from device tilt each frame, stay within their min and max, and are
    /// added on top of the eased pose without easing.
    /// </summary>
    private float gyroPolar;

    public float gyroPolarMin = 5f;

    public float gyroPolarMax = 15f;

    public float gyroPolarSpeed = 10f;

    private float gyroAzimuth;

    public float gyroAzimuthMin = -10f;

    public float gyroAzimuthMax = 10f;

    public float gyroAzimuthSpeed = 10f;

    /// <summary>
    /// The desired* fields are targets; the unprefixed fields below are the pose currently shown,
    /// moved toward the targets in LateUpdate.
    /// </summary>
    private Vector3 desiredPoi;

    private float desiredDistance;

    private float desiredPolar;

    public float desiredAzimuth;

    private float desiredFov;

    private Vector2 desiredFovCenter;
    
    private Vector3 poi;

    private float distance;

    private float polar;

    private float azimuth;

    private float fov;

    private Vector2 fovCenter;

    private InputWrapper input;

    private void Start()
    {
        input = new InputWrapper ();
    }

    public void SetDesired(float fov, Vector2 fovCenter)
    {
        desiredFov = fov;
        desiredFovCenter = fovCenter;
    }

    public void SetDesired(Vector2 fovCenter)
    {
        desiredFovCenter = fovCenter;
    }

    /// <summary>
    /// Keeps the current desired point and azimuth, changing only distance, polar, field of view
    /// and center.
    /// </summary>
    public void SetDesired(float distance, float polar, float fov, Vector2 fovCenter)
    {
        UpdateDesired(desiredPoi, distance, polar, desiredAzimuth, fov, fovCenter);
    }

    public void SetDesired(Vector3 poi, float distance, float polar, float azimuth)
    {
        UpdateDesired(poi, distance, polar, azimuth, desiredFov, desiredFovCenter);
        NormalizeAzimuth();
    }

    public void SetDesired(Vector3 poi, float distance, float polar, float azimuth, float fov, Vector2 fovCenter)
    {
        UpdateDesired(poi, distance, polar, azimuth, fov, fovCenter);
        NormalizeAzimuth();
    }

    /// <summary>
    /// Wraps the current azimuth with NormalizeAngle360, then sets the target to the current value
    /// plus NormalizeAngle180 of the difference. Easing then turns through that wrapped offset
    /// instead of the raw difference between the two angles.
    /// </summary>
    private void NormalizeAzimuth()
    {
        azimuth = MathfUtils.NormalizeAngle360(azimuth);
        desiredAzimuth = azimuth + MathfUtils.NormalizeAngle180(desiredAzimuth - azimuth);
    }

    public void UpdateDesired(Vector3 poi, float distance, float polar, float azimuth, float fov, Vector2 fovCenter)
    {
        this.desiredPoi = poi;
        this.desiredDistance = distance;
        this.desiredPolar = polar;
        this.desiredFov = fov;
        this.desiredFovCenter = fovCenter;
        this.desiredAzimuth = azimuth;
    }

    public void SetDesired(Vector3 poi, float distance, float polar, float fov, Vector2 fovCenter)
    {
        UpdateDesired(poi, distance, polar, desiredAzimuth, fov, fovCenter);
    }

    public void Init(Vector3 poi, float distance, float polar, float azimuth, float fov, Vector2 fovCenter)
    {
        SetDesired(poi, distance, polar, azimuth, fov, fovCenter);
        // Copies the new target straight into the shown pose, so the camera does not ease in from
        // its previous values.
        InstantDesired();
    }

    public void InstantDesired()
    {
        this.poi = this.desiredPoi;
        this.distance = this.desiredDistance;
        this.polar = this.desiredPolar;
        this.fov = this.desiredFov;
        this.fovCenter = this.desiredFovCenter;
        this.azimuth = this.desiredAzimuth;
    }

    public bool IsPolarDesired(float epsilon)
    {
        return MathfUtils.EqualsByCustomEpsilon(polar, desiredPolar, epsilon);
    }

    public static void SetCameraFieldOfView(Camera camera, float fov, Vector2 fovCenter)
    {
        // h is the full near-plane height for the vertical fov; for example, fov 60 and near 0.3
        // give h = 0.6 * tan 30° ≈ 0.35.
        float h = 2.0f * camera.nearClipPlane * Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad);

        // fovCenter places the optical axis inside the frustum: (0.5, 0.5) is symmetric, while x =
        // 0.25 puts a quarter of the width left of the axis and three quarters to the right.
        float left = -h * camera.aspect * fovCenter.x;
        float right = h * camera.aspect * (1.0f - fovCenter.x);
        float bottom = -h * fovCenter.y;
        float top = h * (1.0f - fovCenter.y);

        camera.SetProjectionMatrixWithoutOrientation(PerspectiveOffCenter(left, right, bottom, top, camera.nearClipPlane, camera.farClipPlane));
    }

    private static Matrix4x4 PerspectiveOffCenter (float left, float right, float bottom, float top, float near, float far)
    {
        // Standard OpenGL-style off-center frustum matrix that maps the given near-plane rectangle
        // and clip range to clip space.
        float x = 2.0f * near / (right - left);
        float y = 2.0f * near / (top - bottom);
        float a = (right + left) / (right - left);
        float b = (top + bottom) / (top - bottom);
        float c = -(far + near) / (far - near);
        float d = -(2.0f * far * near) / (far - near);
        float e = -1.0f;
        Matrix4x4 m = new Matrix4x4();

        m[0, 0] = x;
        m[0, 1] = 0;
        m[0, 2] = a;
        m[0, 3] = 0;

        m[1, 0] = 0;
        m[1, 1] = y;
        m[1, 2] = b;
        m[1, 3] = 0;

        m[2, 0] = 0;
        m[2, 1] = 0;
        m[2, 2] = c;
        m[2, 3] = d;

        m[3, 0] = 0;
        m[3, 1] = 0;
        m[3, 2] = e;
        m[3, 3] = 0;

        return m;
    }

    private void LateUpdate()
    {

        // input is created in Start, which Unity calls before the first LateUpdate.
        input.Update();

        gyroPolar     = Mathf.Clamp(gyroPolar - input.Gyro.y * gyroPolarSpeed, gyroPolarMin, gyroPolarMax);
        gyroAzimuth   = Mathf.Clamp(gyroAzimuth - input.Gyro.x * gyroAzimuthSpeed, gyroAzimuthMin, gyroAzimuthMax);

        // Each frame closes deltaTime / fadeTime of the remaining gap, about 3.3% with fadeTime
        // 0.5 at 60 fps. A frame longer than fadeTime / 2 gives z above 0.5, which is set to 0, so
        // the pose holds still for that frame.
        float z = Time.deltaTime / fadeTime;

        if(z > 0.5f)
        {
            z = 0;
        }

        poi = poi + (desiredPoi - poi) * z;
        distance = distance + (desiredDistance - distance) * z;
        polar = polar + (desiredPolar - polar) * z;
        azimuth = azimuth + (desiredAzimuth - azimuth) * z;
        fov = fov + (desiredFov - fov) * z;
        fovCenter = fovCenter + (desiredFovCenter - fovCenter) * z;

        // Tilts the right axis by polar plus gyro around forward, then turns it by azimuth plus
        // gyro around up; the camera sits distance back along that direction and looks at poi.
        Quaternion q1 = Quaternion.AngleAxis(azimuth + gyroAzimuth, Vector3.up);
        Quaternion q2 = Quaternion.AngleAxis(-polar - gyroPolar, Vector3.forward);

        Vector3 v = q1 * q2 * Vector3.right;

        mainCamera.transform.position = poi - v * distance;
        mainCamera.transform.LookAt(poi);

        SetCameraFieldOfView(mainCamera, fov, fovCenter);
    }
}
