/*
 * Sends the garage camera to a preset view whenever this object is enabled, aiming at this
 * object's local position and turning the orbit controller off.
 */
using UnityEngine;
using EVTELIX;

public class CustomizationCameraPlacer : MonoBehaviour
{
    public float cameraDistance = 0;
    public float cameraPolar = 0;
    public float cameraAzimuth = 0;

    [Inject]
    private EnvironmentManager environmentManager;

    private AbstractGarageEnvironment environment;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        environment = environmentManager.GetAbstractGarageEnvironment();
    }

    private void OnEnable() {
        SetCameraPosition();
    }

    private void SetCameraPosition() {
        environment.viewCarController.enabled = false;
        // The azimuth is relative to the car: with cameraAzimuth 30 and initialCarAngle 150 the
        // camera is sent to 180.
        environment.cameraMover.SetDesired(transform.localPosition, cameraDistance, cameraPolar, cameraAzimuth + environment.initialCarAngle);
    }
}
