/*
 * Fills the header and body text and spawns one large reward view per prize under prizeRoot.
 * Injection runs inside Init, so rewardsManager is set only once Init is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardPopupScreen : PlanimatedScreen
{
    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private Text headerTxt;
    [SerializeField]
    private Text bodyTxt;
    [SerializeField]
    private Transform prizeRoot;

    public void Init(string headerText, string bodyText, List<RewardPrize> prizes)
    {
        DependencyInjector.Inject(this);

        headerTxt.text = headerText;
        bodyTxt.text = bodyText;

        foreach (var prize in prizes)
        {
            rewardsManager.SpawnReward<BigRewardController>(prize, prizeRoot);
        }
    }
}
