// Stand-in for Mad Level Manager: the current level's name and which levels are completed,
// kept in memory.
using System.Collections.Generic;

namespace MadLevelManager {
    public static class MadLevel {
        public static string currentLevelName = "";
    }

    public static class MadLevelProfile {
        static readonly Dictionary<string, bool> completed = new Dictionary<string, bool>();

        public static void SetCompleted(string levelName, bool completed) {
            MadLevelProfile.completed[levelName] = completed;
        }

        internal static void Reset() {
            completed.Clear();
        }
    }
}
