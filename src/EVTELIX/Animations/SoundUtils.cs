/*
 * Helpers for timed sound cues. An animation copies its cue list at the start of each run. Each
 * frame it plays every cue whose time has come and removes that cue from the copy, so it plays
 * once per run.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTELIX.Animations
{
    public static class SoundUtils
    {
        public static List<AnimSound> CloneSounds(this List<AnimSound> sounds)
        {
            return sounds == null ? null : sounds.ToList();
        }

        public static void PlayAndRemoveExpired(this List<AnimSound> sounds, float time)
        {
            if (sounds == null || sounds.Count == 0)
            {
                return;
            }

            List<AnimSound> toRemove = null;
            for (var i = 0; i < sounds.Count; ++i)
            {
                var sound = sounds[i];
                // Skipped cues stay in the list. If sound is off at first and then turned on
                // before the run ends, they can still play later.
                if (sound.Time > time || !Options.IsSoundEnabled || sound.Audio == null)
                {
                    continue;
                }

                sound.Source.PlayOneShot(sound.Audio, AudioTools.SoundVolume * sound.Volume);

                if (toRemove == null)
                {
                    toRemove = new List<AnimSound>();
                }
                toRemove.Add(sound);
            }

            for (var i = 0; toRemove != null && i < toRemove.Count; ++i)
            {
                sounds.Remove(toRemove[i]);
            }
        }
    }
}
