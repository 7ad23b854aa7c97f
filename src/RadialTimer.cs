/*
 * Counts down whole seconds shown as text and a radial fill, ticking once whenever the server
 * clock's seconds value changes; nothing runs until Init supplies the times.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadialTimer : MonoBehaviour
{
	[Inject]
	private EVTELIX.Settings settings;

	[SerializeField] private Image timerFiller;
	[SerializeField] private Text timerText;

	private int timeLeft;
	private int timerUpdatedSecond;
	private int totalTime;
	private bool inited;


	public void Init(int timeLeft, int totalTime)
	{
		if (!inited)
		{
			DependencyInjector.Inject(this);
			inited = true;
		}

		this.totalTime = totalTime;
		this.timeLeft = timeLeft;
		UpdateTimer();
	}

	private void UpdateTimer()
	{
		timerUpdatedSecond = settings.CurrentServerTime.Second;
		timeLeft = timeLeft > 0 ? timeLeft : 0;
		// Negative values show as 0, and the fill is the remaining fraction, e.g. 15 of 60 gives
		// 0.25; a zero total gives an empty fill.
		timerFiller.fillAmount = (totalTime != 0) ? timeLeft/(float) totalTime : 0;
		timerText.text = timeLeft.ToString();
	}

	private void Update()
	{
		if (inited)
		{
			if (timerUpdatedSecond != settings.CurrentServerTime.Second)
			{
				timeLeft--;
				UpdateTimer();
			}
		}
	}
}
