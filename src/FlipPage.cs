using System;
using UnityEngine;

// Shows one of its pages at a time; the page turn is instant.
public class FlipPage : MonoBehaviour
{
	[SerializeField] GameObject[] pages;

	int currentPage;

	public void Init(int page)
	{
		currentPage = page;
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].SetActive(i == page);
		}
	}

	public void NextPage(Action onFlipped)
	{
		Init((currentPage + 1) % pages.Length);
		onFlipped.Fire();
	}
}
