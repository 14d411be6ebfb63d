// Stand-in for the Unity engine's runtime services: Time, Debug, Gizmos, PlayerPrefs, Application and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        /// <summary>
        /// Draws nothing here, while Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction) { }
    }

    // Draws nothing; the last shape drawn is kept for a run to read.
    public static class Gizmos
    {
        public static Color color;
        public static string lastShape;
        public static Vector3 lastCenter;
        public static Vector3 lastSize;
        public static Color lastColor;

        public static void DrawWireSphere(Vector3 center, float radius) { Keep("WireSphere", center, Vector3.one * radius); }

        public static void DrawWireCube(Vector3 center, Vector3 size) { Keep("WireCube", center, size); }

        private static void Keep(string shape, Vector3 center, Vector3 size)
        {
            lastShape = shape;
            lastCenter = center;
            lastSize = size;
            lastColor = color;
        }
    }

    // Kept in memory for the process; a missing key reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : 0f;
        }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        OSXWebPlayer,
        WindowsWebPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android
    }

    // Runs in the editor's play mode; every level is local, and a load happens at the end of the frame.
    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel { get; private set; }

        /// <summary>
        /// A fixed value: always the Windows editor, whatever machine runs the code.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }

        public static void LoadLevel(string name) { Engine.RequestLoad(name, -1); }

        public static void LoadLevel(int index) { Engine.RequestLoad("", index); }

        internal static void SetLoaded(string name, int index)
        {
            loadedLevelName = name;
            loadedLevel = index;
        }

        /// <summary>
        /// Only logs the URL, while Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static float GetStreamProgressForLevel(string levelName) { return 1f; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] types;

        public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2) { types = new[] { requiredComponent, requiredComponent2 }; }
    }
}
