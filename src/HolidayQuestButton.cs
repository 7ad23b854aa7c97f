/*
 * Skins a hidden holiday button with the current holiday's character and collectible sprites, then
 * swaps between an in-progress panel and a finished panel; both of those play the hide animation
 * and then destroy the button's parent object.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class HolidayQuestButton : MonoBehaviour
{
	[Inject] HolidayManager holidayManager;
	[Inject] SpriteManager spriteManager;

	[SerializeField] public Button Button;

	[SerializeField] Planimator planimator;
	[SerializeField] Text foundCount;
	[SerializeField] GameObject inProgressRoot;
	[SerializeField] GameObject finishedRoot;

	[Header("Skin")]
	[SerializeField] Image character;
	[SerializeField] Image[] collectibles;

	public void Init()
	{
		DependencyInjector.Inject(this);

		var holiday = holidayManager.CurrentHoliday;
		// With no current holiday, Init returns and the prefab's own sprites stay in place.
		if (holiday == null)
		{
			return;
		}

		character.sprite = spriteManager.GetHolidayCharacter(holiday.Value);
		var collectible = spriteManager.GetHolidayCollectible(holiday.Value);
		// Every collectible image gets the same holiday sprite.
		foreach (var c in collectibles)
		{
			c.sprite = collectible;
		}
	}

	public void ShowProgress(int progress, int total)
	{
		// For example, progress 3 and total 10 show "3/10".
		foundCount.text = string.Format("{0}/{1}", progress, total);
		inProgressRoot.SetActive(true);
		finishedRoot.SetActive(false);
		planimator.Play("hide", () => Destroy(transform.parent.gameObject));
	}

	public void ShowFinished(Price reward)
	{
		inProgressRoot.SetActive(false);
		finishedRoot.SetActive(true);
		planimator.Play("hide", () => Destroy(transform.parent.gameObject));
	}
}
