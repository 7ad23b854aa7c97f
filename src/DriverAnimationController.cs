
/*
 * Poses a driver each frame by sampling the paused "Steer" clip at a time derived from steering,
 * and wobbles the head with Perlin noise. Car must be set before the first Update.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class DriverAnimationController : MonoBehaviour
{
    [SerializeField] private Transform head;

    [System.NonSerialized]
    public CarRace Car;
    
    [System.NonSerialized]
    public bool Drift;

    private AnimationState steerState;

    private Animation currAnimation;

    private void Awake()
    {
        currAnimation = GetComponent<Animation>();
        steerState = currAnimation["Steer"];
        steerState.speed = 0f;
    }

    private void Sample(float time)
    {
        steerState.time = time;
        steerState.enabled = true;
        steerState.weight = 1f;
        currAnimation.Sample();
        steerState.enabled = false;
    }

    private void Update()
    {
        var t = Time.time * 0.5f;
        // While drifting, the car's own steer is used. Otherwise noise of about ±0.5 is scaled by
        // speed: 150 km/h gives a factor of 1.5, and the factor is capped at 3.
        var steer = Drift ? Car.Steer : (Mathf.PerlinNoise(0f, t) - 0.5f) * Mathf.Clamp(Car.SpeedKMH * 0.01f, 0f, 3f);
        // Maps steer from -1..1 onto clip time 0..1.
        Sample((steer + 1f) * 0.5f);

        // Head roll adds noise of up to about ±20 degrees and leans 30 degrees per unit of steer.
        head.localRotation = Quaternion.Euler((Mathf.PerlinNoise(0f, t) - 0.5f) * 5f, (Mathf.PerlinNoise(t, t) - 0.5f) * 5f - steer * 10f, (Mathf.PerlinNoise(t, 0f) - 0.5f) * 40f - steer * 30f);
    }
}
