/*
 * Wraps a Planimator holding the Completed, Normal and StageReward states for a career stage tile.
 * Showing or sampling rewards remembers the current state. HideRewards returns to that state,
 * falls back to Normal when the animator lacks it, or skips animation when the tile is Completed.
 * After hiding, OnBackToStageList fires unless stageEndAnimation is set, and then the caller's
 * callback runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CareerStageTileSkeleton : MonoBehaviour {
	public event Action OnBackToStageList;

	public        string      CurrentStateName => statePlanimator.CurrentStateName;
	[SerializeField] public Button Button;

	[Header("Requires Completed, Normal, StageReward states")]
	[SerializeField]
	private Planimator statePlanimator;

	private string stateBeforeRewards;

	public void CloneState(CareerStageTileSkeleton other) {
		// Copying is skipped when the other tile has no current state.
		if (!string.IsNullOrEmpty(other.statePlanimator.CurrentStateName)) {
			statePlanimator.Sample(other.statePlanimator.CurrentStateName, 0);
		}
	}

	public void SampleState(string stateName) {
		statePlanimator.Sample(stateName, 1);
	}

	public void ShowRewards(Action onEnd = null) {
		// ShowRewards or SampleRewards must run before HideRewards so that the state to return to
		// is recorded.
		stateBeforeRewards = statePlanimator.CurrentStateName;
		statePlanimator.Play("StageReward", onEnd);
	}

	public void SampleRewards() {
		stateBeforeRewards = statePlanimator.CurrentStateName;
		statePlanimator.Sample("StageReward", 1);
	}

	public void HideRewards(Action onEnd, bool stageEndAnimation) {
		Action onPlayPrevStateEnd = () => {
			if (!stageEndAnimation) {
				OnBackToStageList.Fire();
			}

			onEnd.Fire();
		};

		// A Completed tile plays no animation; the callbacks run synchronously.
		if (statePlanimator.IsCurrentState("Completed")) {
			onPlayPrevStateEnd();
		}
		else if (statePlanimator.ContainsState(stateBeforeRewards)) {
			statePlanimator.Play(stateBeforeRewards, onPlayPrevStateEnd);
		} else {
			statePlanimator.Play("Normal", onPlayPrevStateEnd);
		}
	}
	
	public void PlayCompleted(Action onEnd) {
		statePlanimator.Play("Completed", onEnd);
	}
}
