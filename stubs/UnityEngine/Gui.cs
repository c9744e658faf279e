// A stand-in for the Unity engine: the GUI, the screen, time, levels and the log, with only the
// members that the game's scripts call. The GUI records what it draws in Engine.Drawn.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) => Engine.Drawn.Add("label \"" + text + "\"");
        /// <summary>True once, when the host pressed a button of this text.</summary>
        public static bool Button(Rect position, string text) => Engine.Pressed(text);
        public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add("texture " + image + " at " + position);
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static bool Button(string text, params GUILayoutOption[] options) => Engine.Pressed(text);
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
    }

    public class GUILayoutOption { }
    public class GUIStyle { public bool richText; }

    public static class Screen
    {
        public const int width = 1024, height = 768;
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>Acts at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.level = name;
        public static void Quit() => Engine.Quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
