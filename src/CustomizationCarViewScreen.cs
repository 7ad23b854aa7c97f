/*
 * Screen that initializes its car preview once on start.
 */
using UnityEngine;

public class CustomizationCarViewScreen : ScreenController
{
	[SerializeField] private CarPreview carPreview;
	
	protected override void OnStart()
	{
		carPreview.Init();
	}
}
