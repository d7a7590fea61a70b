// Stand-in for the Unity engine's static services: Input and Screen (values the host sets),
// Time, Debug.Log (prints to standard error), Resources (no art here: blank placeholders named
// after the path), Application.LoadLevel, WaitForSeconds, and Social (the sign-in service is
// not rebuilt: nobody is signed in).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>Set by the host: the pointer, the tilt, a press that began this frame, a held press, keys pressed this frame.</summary>
        public static Vector3 mousePosition, acceleration;
        public static bool mouseButtonDown, mouseButton;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseButton;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f, unscaledDeltaTime;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(GameObject));

        public static Object Load(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject)) return new GameObject(name, false);
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        /// <summary>Every object of that type, inactive ones too.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type) =>
            GameObject.all.Cast<Object>().Concat(GameObject.all.SelectMany(g => g.components)).Where(type.IsInstanceOfType).ToArray();

        /// <summary>Placeholders are not cached, so there is nothing to unload.</summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        /// <summary>True from LoadLevel until the host has built the level.</summary>
        public static bool isLoadingLevel;

        public static void LoadLevel(string name)
        {
            foreach (GameObject gameObject in GameObject.all.Where(g => !g.transform.root.gameObject.kept).ToList())
                gameObject.DestroyTree();
            loadedLevelName = name;
            isLoadingLevel = true;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class LocalUser
    {
        public bool authenticated;
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback) => callback(localUser.authenticated);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(localUser.authenticated);
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard UI asked for");
        public static void ShowAchievementsUI() => Debug.Log("Social: achievements UI asked for");
    }
}
