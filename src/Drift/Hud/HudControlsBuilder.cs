/*
 * Builds the drift HUD's on-screen controls from the control manager's DriftControlsConfig and
 * wires each one into a single HudInputCollector. For each configured entry it instantiates a base
 * container, places and sizes it from the config rect, then instantiates the matching control
 * prefab inside it. A rebuild is skipped when the live config equals the clone kept from the last
 * build. Otherwise it destroys every spawned object, resets the collector's bindings and builds
 * again. Touch controls are gathered into a list so that the first touch, whether a control's
 * OnDown or any input seen in Update, fades all the others, once per build. Init must run first,
 * because it injects the managers and stores the car that auto acceleration needs.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Drift.Hud
{
    public class HudControlsBuilder : MonoBehaviour
    {
        [Inject] private UIManager uiManager;
        [Inject] private UIAssetManager assetManager;
        [Inject] private DriftControlManager controlManager;

        /// <summary>
        /// Container prefab for every configured control; its position and size come from the
        /// config, and the actual control is instantiated as its child.
        /// </summary>
        [SerializeField] private RectTransform controlBasePrefab;

        [SerializeField] private AppearingTouchControl acceleratorControl;
        [SerializeField] private AppearingTouchControl handbrakeControl;
        [SerializeField] private AppearingTouchControl brakeControl;
        [SerializeField] private GyroscopeControl gyroscopeControl;
        [SerializeField] private WheelControl wheelControl;

        [Header("Arrows")]
        [SerializeField] private AppearingTouchControl leftArrowControl;
        [SerializeField] private AppearingTouchControl rightArrowControl;

        [Header("Sliders")]
        [SerializeField] private SteeringSliderControl steeringSliderControl;
        [SerializeField] private Slider accelerationSlider;

        /// <summary>
        /// Created once and reused across rebuilds; RebuildControls calls Reset on it so bindings
        /// to destroyed controls are dropped.
        /// </summary>
        private readonly HudInputCollector hudInputCollector = new HudInputCollector();
        private CARXCar car;

        /// <summary>
        /// Clone of the config that was last built, used only to detect whether a rebuild is
        /// needed; null until the first build.
        /// </summary>
        private DriftControlsConfig buildControls;
        /// <summary>
        /// Holds both the base containers and the control instances inside them, so a rebuild can
        /// destroy everything it spawned.
        /// </summary>
        private List<GameObject> spawnedControls;

        /// <summary>
        /// Touch controls that fade when the first touch arrives. It is set to null after that
        /// fade, which makes the first-touch handling run once per build.
        /// </summary>
        private List<AppearingTouchControl> hideControlsOnFirstTouch;

        /// <summary>
        /// Exposes the collector through IInputModel so the car can read combined HUD, keyboard and
        /// gamepad input.
        /// </summary>
        public IInputModel HudInputCollector
        {
            get { return hudInputCollector; }
        }

        public void Init(CARXCar car)
        {
            // Injection has to come first, because ValidateConfigSetup and the build below use the
            // injected managers.
            DependencyInjector.Inject(this);

            // Stored before the build, because SetupAutoAcceleration hands this car to the
            // collector.
            this.car = car;
            controlManager.ValidateConfigSetup();
            RebuildControls();
        }

        public void RebuildControls()
        {
            // On the first call buildControls is null, so the controls are always built; later
            // calls return early when nothing in the config changed.
            if (buildControls != null && buildControls.Equals(controlManager.DriftControlsConfig))
            {
                return;
            }

            // Null only before the first build.
            if (spawnedControls != null)
            {
                foreach (GameObject spawnedControl in spawnedControls)
                {
                    DestroyImmediate(spawnedControl);
                }
            }

            spawnedControls = new List<GameObject>();
            hideControlsOnFirstTouch = new List<AppearingTouchControl>();

            // Clears the acceleration source, the steering list and the brake flags before the new
            // controls register theirs.
            hudInputCollector.Reset();

            BuildControls();
        }

        private void BuildControls()
        {
            foreach (DriftControlSetup setup in controlManager.DriftControlsConfig.Controls)
            {
                RectTransform entry = assetManager.InstantiatePrefab(controlBasePrefab, transform, setup.Control.ToString());

                // Subtracts the canvas reference resolution scaled by the pivot. For example, with
                // a reference of 1920x1080, a pivot of (0.5, 0.5) and a config position of (960,
                // 540), the result is (0, 0).
                entry.anchoredPosition = setup.Rect.Position - Vector2.Scale(uiManager.CanvasScaler.referenceResolution, entry.pivot);
                entry.sizeDelta = setup.Rect.Size;
                spawnedControls.Add(entry.gameObject);

                // The base is already in spawnedControls, so a setup that removes it, such as auto
                // acceleration, must also take it out of that list.
                SetupControl(setup.Control, entry);
            }

            // A clone is kept rather than the live object, so in-place changes to the manager's
            // config still compare unequal and cause a rebuild.
            buildControls = controlManager.DriftControlsConfig.Clone();

            // Re-arms Update so the new layout gets its own first-touch fade.
            enabled = true;
        }

        /// <summary>
        /// Dispatches on the control kind; each setup instantiates its prefab under the base,
        /// registers it with the collector and records it for destruction.
        /// </summary>
        private void SetupControl(DriftHudControl control, RectTransform controlBase)
        {
            switch (control)
            {
                case DriftHudControl.WHEEL:
                    SetupWheel(controlBase);
                    break;
                case DriftHudControl.STEERING_SLIDER:
                    SetupSteeringSlider(controlBase);
                    break;
                case DriftHudControl.GYROSCOPE:
                    SetupGyroscope(controlBase);
                    break;
                case DriftHudControl.LEFT_ARROW:
                    SetupLeftArrow(controlBase);
                    break;
                case DriftHudControl.RIGHT_ARROW:
                    SetupRightArrow(controlBase);
                    break;

                case DriftHudControl.ACCELERATION_PEDAL:
                    SetupAccelerationPedal(controlBase);
                    break;
                case DriftHudControl.ACCELERATION_SLIDER:
                    SetupAccelerationSlider(controlBase);
                    break;
                case DriftHudControl.AUTO_ACCELERATION:
                    SetupAutoAcceleration(controlBase);
                    break;

                case DriftHudControl.BRAKE_PEDAL:
                    SetupBrakePedal(controlBase);
                    break;
                case DriftHudControl.HANDBRAKE:
                    SetupHandrake(controlBase);
                    break;
                // An unknown kind throws only in debug builds; in other builds the base container
                // stays, empty.
                default:
                    if (Debug.isDebugBuild)
                    {
                        throw new ArgumentOutOfRangeException("hudControl", control, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// The wheel's touch component joins the first-touch fade; its steering is read from the
        /// wheel each time Steering is queried.
        /// </summary>
        private void SetupWheel(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(wheelControl, parent);
            AddTouchControl(control.AppearingTouchControl);
            hudInputCollector.SetupWheel(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupSteeringSlider(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(steeringSliderControl, parent);
            AddTouchControl(control.AppearingTouchControl);
            hudInputCollector.SetupSteeringSlider(control);
            spawnedControls.Add(control.gameObject);
        }

        /// <summary>
        /// The gyroscope has no touch component, so it is never faded and never triggers the
        /// first-touch check.
        /// </summary>
        private void SetupGyroscope(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(gyroscopeControl, parent);
            hudInputCollector.SetupGyroscope(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupLeftArrow(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(leftArrowControl, parent);
            AddTouchControl(control);
            hudInputCollector.SetupLeftArrow(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupRightArrow(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(rightArrowControl, parent);
            AddTouchControl(control);
            hudInputCollector.SetupRightArrow(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupAccelerationPedal(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(acceleratorControl, parent);
            AddTouchControl(control);
            hudInputCollector.SetupAccelerationPedal(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupAccelerationSlider(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(accelerationSlider, parent);
            // Starts at zero so no throttle is applied until the slider is moved; it is not in the
            // fade list.
            control.normalizedValue = 0f;
            hudInputCollector.SetupAccelerationSlider(control);
            spawnedControls.Add(control.gameObject);
        }

        /// <summary>
        /// Auto acceleration has no on-screen control. The base just created is taken out of
        /// spawnedControls and destroyed, so the next rebuild does not destroy it again, and the
        /// collector derives the throttle from the car.
        /// </summary>
        private void SetupAutoAcceleration(Transform parent)
        {
            spawnedControls.Remove(parent.gameObject);
            DestroyImmediate(parent.gameObject);
            hudInputCollector.SetupAutoAcceleration(car);
        }

        private void SetupBrakePedal(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(brakeControl, parent);
            AddTouchControl(control);
            hudInputCollector.SetupBrakePedal(control);
            spawnedControls.Add(control.gameObject);
        }

        private void SetupHandrake(Transform parent)
        {
            var control = assetManager.InstantiatePrefab(handbrakeControl, parent);
            AddTouchControl(control);
            hudInputCollector.SetupHandbrake(control);
            spawnedControls.Add(control.gameObject);
        }

        /// <summary>
        /// Registers a touch control for the first-touch fade. Its OnDown passes the control
        /// itself, so the one being touched stays visible. The handler stays subscribed, but once
        /// the list is null it does nothing.
        /// </summary>
        private void AddTouchControl(AppearingTouchControl t)
        {
            hideControlsOnFirstTouch.Add(t);
            t.OnDown += skip => CheckFirstTouch(t);
        }

        /// <summary>
        /// Fades every registered control except the given one; with null, all are faded. Nulling
        /// the list makes later calls no-ops until the next rebuild.
        /// </summary>
        private void CheckFirstTouch(AppearingTouchControl control = null)
        {
            if (hideControlsOnFirstTouch != null)
            {
                foreach (AppearingTouchControl t in hideControlsOnFirstTouch)
                {
                    if (t != control)
                    {
                        t.Fade();
                    }
                }

                hideControlsOnFirstTouch = null;
            }
        }

        /// <summary>
        /// Catches a first input that did not arrive through a registered control's OnDown, such as
        /// keyboard, gamepad or a touch elsewhere. It spares the selected object's control, if any,
        /// then disables itself until BuildControls enables it again.
        /// </summary>
        private void Update()
        {
            if (InputWrapper.anyInput && hideControlsOnFirstTouch != null)
            {
                AppearingTouchControl control = null;
                GameObject currentSelectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;

                if (currentSelectedGameObject != null)
                {
                    control = currentSelectedGameObject.GetComponent<AppearingTouchControl>();
                }

                CheckFirstTouch(control);

                enabled = false;
            }
        }
    }
}
