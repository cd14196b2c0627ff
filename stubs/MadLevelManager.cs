// Stand-in for Mad Level Manager: the level order comes from the scene data, and what the profile
// is told is stored per level and name in PlayerPrefs.
using System;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type
        {
            Level,
        }

        public static string[] levelNames;
        public static string currentLevelName;

        public static bool HasNext(Type type)
        {
            return Array.IndexOf(levelNames, currentLevelName) < levelNames.Length - 1;
        }

        public static string GetNextLevelName(Type type)
        {
            return levelNames[Array.IndexOf(levelNames, currentLevelName) + 1];
        }
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed)
        {
            Set(levelName, "completed", completed);
        }

        public static void SetLocked(string levelName, bool locked)
        {
            Set(levelName, "locked", locked);
        }

        public static void SetPropertyEnabled(string levelName, string property, bool enabled)
        {
            Set(levelName, property, enabled);
        }

        static void Set(string levelName, string key, bool value)
        {
            PlayerPrefs.SetInt(levelName + ": " + key, value ? 1 : 0);
        }
    }
}
