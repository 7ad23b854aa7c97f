/*
 * Wraps a race tile's Planimator so callers can jump to or animate its Normal, Highlighted and
 * RaceComplete states. It also carries a pair of tiles whose null pattern picks which race-list
 * animation the career screen plays.
 */
using System;
using UnityEngine;
using EVTELIX;

public class CareerRaceTileSkeleton : MonoBehaviour
{
    [SerializeField, Header("Requires Normal, Highlighted, RaceComplete states")]
    Planimator planimator;

    RectTransform rect;

    public RectTransform Rect
    {
        get
        {
            if (rect == null)
            {
                rect = GetComponent<RectTransform>();
            }
            return rect;
        }
    }

    public void SampleDisbled()
    {
        planimator.Sample("Normal");
    }

    public void SampleHighlighted()
    {
        planimator.Sample("Highlighted");
    }

    public void SampleComplete()
    {
        planimator.Sample("RaceComplete");
    }

    public void PlayComplete(Action onEnd)
    {
        planimator.Play("RaceComplete", onEnd);
    }

    public void PlayHighlighted()
    {
        planimator.Play("Highlighted");
    }

    /// <summary>
    /// Which of PrevSelected and NextSelected are set decides the animation: only Next means no
    /// animation, both mean race complete, and only Prev means stage complete. When both are null,
    /// none of the three checks is true.
    /// </summary>
    public class AnimationControls
    {
        public CareerRaceTileSkeleton PrevSelected;
        public CareerRaceTileSkeleton NextSelected;

        public bool NoAnimation()
        {
            return NextSelected != null && PrevSelected == null;
        }

        public bool RaceCompleteAnimation()
        {
            return PrevSelected != null && NextSelected != null;
        }

        public bool StageCompleteAnimation()
        {
            return PrevSelected != null && NextSelected == null;
        }
    }
}
