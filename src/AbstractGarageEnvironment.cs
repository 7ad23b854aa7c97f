/*
 * Shows one car at a time on a podium in a garage-style scene, plays background music, and lets
 * subclasses render a thumbnail once the car is in place. ShowStockCar, ShowOfflineCar and
 * ShowPlayerCar record which car to show in the Current* properties. LoadCar then destroys the old
 * car, resets the podium and starts a coroutine that builds the new car one frame later. After two
 * end-of-frame waits RenderThumbnail runs, and only then is the caller's callback fired.
 * Dependencies are injected in Awake, so none of these methods should be called before it.
 */
using UnityEngine;
using System.Collections;
using System;
using EVTELIX.Util;
using EVTELIX.Network.Thrift.Model;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

public abstract class AbstractGarageEnvironment : MonoBehaviour
{
    public const float DEFAULT_INITIAL_CAR_ANGLE = 150;

    [Inject]
    protected CarAssetManager CarAssetManager;
    
    [Inject]
    private Analytics analytics;

    [Inject]
    private UIManager uiManager;

    [Inject]
    private CarFactory carFactory;

    [Inject]
    private OfflineCarFactory offlineCarFactory;

    [Inject]
    private MemoryCleaner memoryCleaner;

    public Transform podiumTransform;

    public Transform pointOfInterest;

    public Camera mainCamera;

    public GarageCameraMover cameraMover;

    public GarageViewCarController viewCarController;

    /// <summary>
    /// Degrees of yaw added to every car as it is parented to the podium; CustomizationCameraPlacer
    /// adds it to its azimuth so camera angles stay relative to the car.
    /// </summary>
    public float initialCarAngle = DEFAULT_INITIAL_CAR_ANGLE;

    [SerializeField]
    private GameObject freeViewCameraController;

    [SerializeField]
    private CarUnderglowLightProbesApplier carUnderglowLightProbesApplier;

    private AudioSource audioSource;

    public CarGarage CurrentCar
    { get; private set; }

    public Car CurrentStockCar
    { get; private set; }

    public CarCustomBuild CurrentCustomBuiltCar
    { get; private set; }

    public PlayerCar CurrentPlayerCar
    { get; protected set; }

    private void Awake()
    {
        DependencyInjector.Inject(this);

        audioSource = GetComponent<AudioSource>();
    }

    private void Start() {
        if (audioSource != null) {
            audioSource.Play();
        }
    }

    private void Update()
    {
        if (audioSource == null) {
            return;
        }

        // Mute follows the music option every frame, so changing the option takes effect within a
        // frame.
        var newMute = !Options.IsMusicEnabled;
        if (audioSource.mute != newMute) {
            audioSource.mute = newMute;
        }

        // Fades the music in: each frame closes deltaTime of the gap to full volume. For example,
        // volume 0.5 at 50 fps becomes 0.5 + 0.5 * 0.02 = 0.51, approaching 1 while deltaTime
        // stays below 1.
        if (!newMute && audioSource.isPlaying && audioSource.volume < 1) {
            audioSource.volume += (1 - audioSource.volume) * Time.deltaTime;
        }
    }

    private void OnDestroy() {

        if (CurrentCar != null)
        {
            Destroy(CurrentCar.gameObject);
            CurrentCar = null;
        }

        if(!this.IsNullOrInactive())
        {
            Destroy(gameObject);
            memoryCleaner.CleanMemory();
        }
    }

    /// <summary>
    /// The free camera and the orbit controller are mutually exclusive: enabling one disables the
    /// other.
    /// </summary>
    public void EnableFreeCamera(bool enable) {
        freeViewCameraController.SetActive(enable);
        viewCarController.enabled = !enable;
    }

    public virtual void ShowStockCar(Car car, Action callback, CarCustomBuild customBuiltCar = null) {

        if(car == null){
            analytics.LogError("ShowStockCar. Stock car is null", Environment.StackTrace);
        }

        CurrentStockCar = car;
        CurrentPlayerCar = null;
        CurrentCustomBuiltCar = customBuiltCar;
        LoadCar(callback);
    }

    public void ShowOfflineCar(PlayerCar offlineCar, Action callback = null) {
        ShowPlayerCar(offlineCar, callback, offlineCarFactory.Car());
    }

    public virtual void ShowPlayerCar(PlayerCar playerCar, Action callback = null, CarFactory.CarAssembly assembly = null) {
        CurrentStockCar = null;
        CurrentCustomBuiltCar = null;
        // Showing the same player car again skips the reload and fires the callback at once; the
        // stock and custom-built properties are still cleared on this path.
        if (CurrentPlayerCar != null && CurrentPlayerCar == playerCar) {
            callback.Fire();
            return;
        }
        CurrentPlayerCar = playerCar;
        LoadCar(callback, assembly);

        if (playerCar == null) {

            analytics.LogError("ShowPlayerCar. Player car is null.", Environment.StackTrace);

        }
    }

    private void LoadCar(Action callback, CarFactory.CarAssembly assembly = null) {
        UnloadCurrentCar();

        // The podium rotation is reset before the new car is parented, so the car ends up at
        // exactly initialCarAngle instead of adding to any leftover spin.
        podiumTransform.rotation = Quaternion.identity;
        // The coroutine reads the Current* properties when it resumes, not when LoadCar is called,
        // so it builds whichever car was requested last.
        StartCoroutine(WaitAndInstantiateCar(callback, assembly));
    }

    private void UnloadCurrentCar() 
    {
        if(CurrentCar == null)
        {
            return;
        }

        // Detaching before DestroyImmediate takes the old car out of the podium hierarchy at once,
        // so it is gone before the next car is parented there.
        CurrentCar.transform.parent = null;
        DestroyImmediate(CurrentCar.gameObject);
        CurrentCar = null;

        memoryCleaner.CleanMemory();
    }

    /// <summary>
    /// Subclasses override this only to change the CarGarage type passed to InstantiateCar; each
    /// shown version waits one frame before building.
    /// </summary>
    protected virtual IEnumerator WaitAndInstantiateCar(Action callback, CarFactory.CarAssembly assembly) {
        yield return null;
        InstantiateCar<CarGarage>(callback, assembly);
    }

    protected void InstantiateCar<T>(Action callback, CarFactory.CarAssembly assembly) where T : CarGarage {
        if (assembly == null) {
            assembly = carFactory.Car();
        }


        // A stock car takes precedence over a player car; ShowPlayerCar clears the stock car, so
        // on the shown paths only one of the two is set.
        if (CurrentStockCar != null) {
            assembly.For(CurrentStockCar);
        }
        else if (CurrentPlayerCar != null) {
            assembly.For(CurrentPlayerCar);
        }

        // A customization is applied only for a custom build that carries one.
        if (CurrentCustomBuiltCar != null && CurrentCustomBuiltCar.Customization != null) {
            assembly.WithCustomization(CurrentCustomBuiltCar.Customization);
        }

        CurrentCar = assembly.Create<T>();
        // Kinematic, so gravity and forces do not move the display car off the podium.
        CurrentCar.Rigidbody.isKinematic = true;

        // worldPositionStays false keeps the prefab's local position and rotation relative to the
        // podium.
        CurrentCar.transform.SetParent(podiumTransform, false);
        CurrentCar.transform.Rotate(new Vector3(0, initialCarAngle, 0));

        StartCoroutine(WaitAndRenderThumbnail(callback));
    }

    private IEnumerator WaitAndRenderThumbnail(Action callback)
    {
        // Two end-of-frame waits give the new car rendered frames before the thumbnail is taken,
        // and the callback fires only after RenderThumbnail returns.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        RenderThumbnail();
        callback.Fire();
    }

    /// <summary>
    /// Does nothing by default; GarageEnvironment and ShopEnvironment override it.
    /// </summary>
    protected virtual void RenderThumbnail() {
    }

    public void ApplyUnderglowLightprobes(Color? playerCarUnderglowColor)
    {
        if (carUnderglowLightProbesApplier != null) {
            // Passes null as the second argument, and does nothing if no applier is assigned in
            // the scene.
            carUnderglowLightProbesApplier.Apply(playerCarUnderglowColor, null);
        }
    }

    public void RestoreOriginalLightprobes()
    {
        if(carUnderglowLightProbesApplier != null)
        {
            carUnderglowLightProbesApplier.RestoreOriginalProbes();
        }
    }
}
