/*
 * Lays out the opponent cards in a horizontally scrolling NGUI panel and keeps the selected card
 * centred. Init rebuilds the cards from models and clears the selection. The first SelectIndex
 * after that snaps the panel into place, and later selections cross out the previously selected
 * card. Each frame, Update tweens the selected card wider and the others narrower, re-chains card
 * positions while widths change, and tweens the panel's clip offset to the selected card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarIntroRoadmapOpponentsList : MonoBehaviour {
    private UIPanel panel;

    [SerializeField]
    private GameObject opponentPrefab;
    [SerializeField]
    private float prefabWidth = 280;
    [SerializeField]
    private float prefabsDistance = 30;
    
    /// <summary>
    /// Shared by the cards and the list as the fallback animation length.
    /// </summary>
    public static float DefaultCarIntroAnimationsDuration = 0.4f; // in seconds

    /// <summary>
    /// Non-positive values are treated as their absolute value, and zero falls back to the default,
    /// on each panel shift.
    /// </summary>
    public float PanelShiftDuration = DefaultCarIntroAnimationsDuration; // in seconds

    /// <summary>
    /// While false, Update stops starting width tweens, so positions are only re-chained when a
    /// selection is made.
    /// </summary>
    public bool ScaleSelectedOpponent = true;

    public List<GameEventOpponentModel> OpponentModels { get; private set; }

    public int SelectedOpponentIndex { get; private set; }
    /// <summary>
    /// Both getters return null while nothing is selected (index -1) or the index is out of range.
    /// </summary>
    public GameEventOpponentModel SelectedOpponentModel {
        get {
            if (SelectedOpponentIndex >= 0 && SelectedOpponentIndex < OpponentModels.Count) {
                return OpponentModels[SelectedOpponentIndex];
            }
            return null;
        }
    }
    public CarIntroRoadmapOpponent SelectedOpponent {
        get {
            if (SelectedOpponentIndex >= 0 && SelectedOpponentIndex < opponents.Count) {
                return opponents[SelectedOpponentIndex];
            }
            return null;
        }
    }

    private readonly List<CarIntroRoadmapOpponent> opponents = new List<CarIntroRoadmapOpponent>(0);

    /// <summary>
    /// The prefab is a scene template; it is deactivated so only its active clones appear as cards.
    /// </summary>
    void Awake() {
        panel = GetComponent<UIPanel>();
        OpponentModels = new List<GameEventOpponentModel>(0);
        opponentPrefab.SetActive(false);
    }

    /// <summary>
    /// Resetting the selection to -1 makes the next SelectIndex take the initial, non-animated
    /// path.
    /// </summary>
    public void Init(List<GameEventOpponentModel> models) {
        SelectedOpponentIndex = -1;

        OpponentModels.Clear();
        OpponentModels.AddRange(models);

        RefillOpponents();
    }

    /// <summary>
    /// Out-of-range indices are clamped; with 5 opponents an index of 7 selects 4. Re-selecting the
    /// current index does nothing.
    /// </summary>
    public void SelectIndex(int index) {
        if (OpponentModels.Count == 0) {
            SelectedOpponentIndex = -1;
            return;
        }

        index = Mathf.Clamp(index, 0, OpponentModels.Count - 1);
        if (SelectedOpponentIndex != index) {
            bool initialSelection = SelectedOpponent == null;
            var previousIndex = SelectedOpponentIndex;
            SelectedOpponentIndex = index;

            // The first selection widens the card at once, re-chains positions, and jumps the
            // panel with no tween. Earlier cards get their passed marks instantly.
            if (initialSelection) {
                UIWidget widget = SelectedOpponent.GetComponent<UIWidget>();
                widget.SetDimensions(380, widget.height);

                ShiftOpponents();
                
                panel.clipOffset = new Vector2(SelectedOpponent.transform.localPosition.x, 0);
                panel.transform.localPosition = new Vector3(-SelectedOpponent.transform.localPosition.x, 0, 0);

                for (int i = SelectedOpponentIndex - 1; i >= 0 ; --i) {
                    opponents[i].ShowPassedMarks();
                }
            } else {
                // On a later selection, the card that was selected before gets the cross and
                // shadow animations.
                StartCoroutine(opponents[previousIndex].PlayCrossAnimation());
                opponents[previousIndex].PlayShadowAnimation();
            }
        }
    }

    /// <summary>
    /// Destroys all existing cards, then spawns one per model at a fixed pitch. With width 280 and
    /// gap 30, card 2 starts at x = 620 before ShiftOpponents adjusts it for actual widths.
    /// </summary>
    private void RefillOpponents() {
        while (opponents.Count > 0) {
            Destroy(opponents[0].gameObject);
            opponents.RemoveAt(0);
        }

        for (int i = 0; i < OpponentModels.Count; ++i) {
            var model = OpponentModels[i];
            var go = opponentPrefab.Instantiate(transform);
            go.name = "Opponent-" + i.ToString("0000");
            go.SetActive(true);

            go.transform.localPosition = new Vector3(i * (prefabWidth + prefabsDistance), 0, 0);

            var opponent = go.GetComponent<CarIntroRoadmapOpponent>();
            opponent.Init(model);

            opponents.Add(opponent);
        }
    }

    /// <summary>
    /// Re-chaining runs only while some width tween is active. With no selection, the panel is
    /// reset to its origin.
    /// </summary>
    private void Update() {
        if (ScaleOpponents()) {
            ShiftOpponents();
        }

        if (SelectedOpponent != null) {
            ShiftPanel();
        } else {
            panel.transform.localPosition = Vector3.zero;
            panel.clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// Returns true while any card is still tweening its width; it always returns false when
    /// scaling is disabled.
    /// </summary>
    private bool ScaleOpponents() {
        bool animatedSmth = false;

        if (ScaleSelectedOpponent) {
            for (int i = 0; i < opponents.Count; ++i) {
                if (!opponents[i].Scaling) {
                    if (i == SelectedOpponentIndex) {
                        opponents[i].ScaleUp();
                    } else {
                        opponents[i].ScaleDown();
                    }
                }

                if (opponents[i].Scaling) {
                    animatedSmth = true;
                }
            }
        }

        return animatedSmth;
    }

    /// <summary>
    /// Places each card after the previous one using centre positions. A 380-wide card at x = 0
    /// followed by a 280-wide card puts the second at 0 + 190 + 30 + 140 = 360.
    /// </summary>
    private void ShiftOpponents() {
        for (int i = 1; i < opponents.Count; ++i) {
            var prev = opponents[i - 1];
            var prevHalfWidth = prev.Widget.width * 0.5f;
            var prevX = prev.transform.localPosition.x;

            var curr = opponents[i];
            var currHalfWidth = curr.Widget.width * 0.5f;

            opponents[i].transform.localPosition = new Vector3(prevX + prevHalfWidth + prefabsDistance + currHalfWidth, 0, 0);
        }
    }

    /// <summary>
    /// Starts a clip-offset tween only when the panel is not already at the selected card's x, so a
    /// settled panel starts no new tweens.
    /// </summary>
    private void ShiftPanel() {
        var x = SelectedOpponent.transform.localPosition.x;
        if (!panel.clipOffset.x.EqualsByEpsilon(x)) {
            PanelShiftDuration = Mathf.Abs(PanelShiftDuration);
            if (PanelShiftDuration.EqualsByEpsilon(0)) {
                PanelShiftDuration = DefaultCarIntroAnimationsDuration;
            }
            TweenPanelOffset.Begin(panel, PanelShiftDuration, new Vector2(x, 0));
        }
    }
}
