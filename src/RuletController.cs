/*
 * Runs a prize roulette: Init spins the wheel to the won sector, and the prize and storage notice
 * appear when the coroutine ends. Back is ignored while the wheel is spinning.
 */
using System.Collections;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class RuletController : PlanimatedScreen
{
    /// <summary>
    /// Eight equal sectors of 45 degrees each.
    /// </summary>
    const float SECTOR_ANGLE = 360f / 8;

    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private Transform wheel;
    [SerializeField]
    private Transform prizeRoot;
    [SerializeField]
    private GameObject notEnoughStorageLabel;
    [SerializeField]
    private float spinDuration = 3f;
    [SerializeField]
    private int spinTurns = 4;

    private bool spinning;

    // The wheel turns several full times and stops with the won sector on top; the prize shows
    // after it stops.
    public void Init(RewardPrize prize, PrizeRouletteSector sector, bool notEnoughStorage)
    {
        DependencyInjector.Inject(this);
        if (notEnoughStorageLabel != null)
            notEnoughStorageLabel.SetActive(false);
        // For example, 4 turns with sector 3 gives a target of -(1440 + 135) = -1575 degrees. The
        // storage label stays hidden until the wheel stops.
        StartCoroutine(Spin(-(spinTurns * 360f + (int)sector * SECTOR_ANGLE), () => {
            if (prize != null && prize.PrizeItem != null)
                rewardsManager.SpawnReward<BigRewardController>(prize, prizeRoot);
            if (notEnoughStorageLabel != null)
                notEnoughStorageLabel.SetActive(notEnoughStorage);
        }));
    }

    IEnumerator Spin(float targetAngle, System.Action onStopped)
    {
        spinning = true;
        for (float t = 0; t < spinDuration; t += Time.deltaTime)
        {
            // This is an ease-out cubic: k rises quickly and then slows. At half the duration, k =
            // 1 - 0.5^3 = 0.875.
            float k = 1f - Mathf.Pow(1f - t / spinDuration, 3f);
            if (wheel != null)
                wheel.localRotation = Quaternion.Euler(0f, 0f, targetAngle * k);
            yield return null;
        }
        // The loop ends before t reaches the duration, so the exact final angle is set here.
        if (wheel != null)
            wheel.localRotation = Quaternion.Euler(0f, 0f, targetAngle);
        spinning = false;
        onStopped();
    }

    public override void OnBackPressed()
    {
        if (!spinning)
            CloseScreen();
    }
}
