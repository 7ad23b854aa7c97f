/*
 * Holds the client's copy of the achievement config: a version, the set of active achievement
 * types, and, for each type, a map from achievement value to points. It is filled from the network
 * model by the constructor or by Update, and turned back into that model by GetThriftData.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using Thrift.Collections;

namespace EVTELIX
{
    // Achievements the game runs and the points each achievement value gives.
    public class AchievementConfig
    {
        /// <summary>
        /// Outer key is the achievement type; the inner map gives the points for each achievement
        /// value.
        /// </summary>
        private readonly Dictionary<AchievementType, Dictionary<int, int>> achievementPoints = new Dictionary<AchievementType, Dictionary<int, int>>();

        public AchievementConfig()
        {
            // Starts with an empty set, so no achievement counts as active until Update brings a
            // set.
            ActiveAchievements = new THashSet<AchievementType>();
        }

        public AchievementConfig(Network.Thrift.Model.AchievementConfig config) : this()
        {
            Update(config);
        }

        public int Version { get; set; }

        public THashSet<AchievementType> ActiveAchievements { get; set; }

        public Network.Thrift.Model.AchievementConfig GetThriftData()
        {
            // Only the outer dictionary is copied. The inner point maps and the ActiveAchievements
            // set are the same objects this config holds.
            return new Network.Thrift.Model.AchievementConfig
            {
                Version = Version,
                ActiveAchievements = ActiveAchievements,
                AchievementPoints = new Dictionary<AchievementType, Dictionary<int, int>>(achievementPoints)
            };
        }

        // A sent config is complete for its version, so the parts it carries replace the old ones.
        public void Update(Network.Thrift.Model.AchievementConfig config)
        {
            if (config == null)
            {
                return;
            }
            // Version is always taken, even when neither of the other parts is sent.
            Version = config.Version;
            if (config.ActiveAchievements != null)
            {
                // A missing set keeps the old one; a sent set is taken as the same object, not
                // copied.
                ActiveAchievements = config.ActiveAchievements;
            }
            if (config.AchievementPoints != null)
            {
                // Clearing first drops types that the new config no longer lists. For example, old
                // {A, B} updated with {B} leaves only B.
                achievementPoints.Clear();
                foreach (var points in config.AchievementPoints)
                {
                    achievementPoints[points.Key] = points.Value;
                }
            }
        }

        // Points by achievement value; null when the type has none.
        public Dictionary<int, int> GetAchievementPoints(AchievementType type)
        {
            Dictionary<int, int> points;
            return achievementPoints.TryGetValue(type, out points) ? points : null;
        }

        public void SetAchievementPoints(AchievementType type, Dictionary<int, int> points)
        {
            // Replaces any earlier map for the type; a null map makes GetAchievementPoints return
            // null for it.
            achievementPoints[type] = points;
        }

        public bool IsAchievementActive(Achievement achievement)
        {
            // A null set counts as nothing active. The achievement argument must not be null.
            return ActiveAchievements != null && ActiveAchievements.Contains(achievement.Type);
        }
    }
}
