/*
 * One timed sound cue: the clip, the source to play it on, a volume scale and the trigger time.
 */
using System;
using UnityEngine;

namespace EVTELIX.Animations
{
    [Serializable]
    public class AnimSound
    {
        public float Time;
        public AudioClip Audio;
        public AudioSource Source;
        public float Volume = 1f;
    }
}
