/*
 * Drives drift smoke from one wheel's skid volume. The emission rate follows the current skid
 * volume directly, while the start alpha eases up or down by a fixed step each physics tick. Init
 * must run first to cache the particle modules and the starting rates and colors; until it does,
 * both update methods return at once.
 */
using CarX;
using UnityEngine;

public class DriftSmoke : MonoBehaviour
{
    /// <summary>
    /// This is the change in alpha per fixed step; at 0.02, going from 0.1 to 1 takes 45 steps.
    /// </summary>
    [SerializeField] private float colorAlphaStep = 0.02f;
    
    [SerializeField] private ParticleSystem[] rateParticlesSystems;
    [SerializeField] private ParticleSystem[] colorParticlesSystems;

    private IWheel pelvalixWheel;

    private ParticleSystem.EmissionModule[] emissionModules;
    private float[] startEmissionRates;

    private Color[] startColors;
    private ParticleSystem.MainModule[] mainModules;

    private float curColorMultiplyer;

    public void Init(IWheel pelvalixWheel)
    {
        this.pelvalixWheel = pelvalixWheel;
        emissionModules = new ParticleSystem.EmissionModule[rateParticlesSystems.Length];
        for (var i = 0; i < rateParticlesSystems.Length; i++)
        {
            emissionModules[i] = rateParticlesSystems[i].emission;
        }

        startEmissionRates = new float [emissionModules.Length];
        for (var i = 0; i < emissionModules.Length; i++)
        {
            startEmissionRates[i] = emissionModules[i].rateOverDistance.constant;
        }

        startColors = new Color[colorParticlesSystems.Length];
        for (var i = 0; i < colorParticlesSystems.Length; i++)
        {
            startColors[i] = colorParticlesSystems[i].main.startColor.color;
        }

        mainModules = new ParticleSystem.MainModule[colorParticlesSystems.Length];
        for (var i = 0; i < colorParticlesSystems.Length; i++)
        {
            mainModules[i] = colorParticlesSystems[i].main;
        }
    }

    void FixedUpdate()
    {
        if (pelvalixWheel is null)
            return;

        if (pelvalixWheel.GetSkidVolume() > 1f)
        {
            curColorMultiplyer += colorAlphaStep;
        }
        else
        {
            curColorMultiplyer -= colorAlphaStep;
        }

        // Alpha is kept between 0.1 and 1.
        curColorMultiplyer = Mathf.Clamp(curColorMultiplyer, 0.1f, 1f);
    }

    void Update()
    {
        if(pelvalixWheel is null)
            return;

        // Half the skid volume scales the stored rate, so a volume of 2 restores the full starting
        // rate and a volume of 0 stops emission.
        var alpha = pelvalixWheel.GetSkidVolume() * 0.5f;
        var smokeVelocity = pelvalixWheel.smokeVelocity;
        // A zero velocity has no direction, so the last facing is kept.
        if (smokeVelocity != Vector3.zero)
            transform.forward = smokeVelocity;
        for (var i = 0; i < emissionModules.Length; i++)
        {
            emissionModules[i].rateOverDistance = startEmissionRates[i] * alpha;
        }

        for (var i = 0; i < mainModules.Length; i++)
        {
            // Each start color keeps the RGB captured in Init and takes the eased alpha.
            // startColors and mainModules share indices because both arrays come from
            // colorParticlesSystems.
            startColors[i].a = curColorMultiplyer;
            mainModules[i].startColor = startColors[i];
        }
    }
}
