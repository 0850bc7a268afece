// Stand-in for UnityEngine's Time, Input, Screen, Cursor, Application, Debug and Gizmos. The host
// sets the keys (Input.SetKey) and the pointer (Input.mousePosition); Engine advances Time.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 here, whereas in Unity 0.02 is only the default and scripts can set
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, A, D, E, I, M, S, U, W, Space, Escape, LeftShift, Mouse0, Mouse1, UpArrow, DownArrow, RightArrow, LeftArrow }

    // What the host holds is read at the start of each frame: a key is down in the frame it
    // arrives and up in the frame it leaves.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        internal static void Next()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        internal static void Clear()
        {
            held.Clear();
            now.Clear();
            before.Clear();
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);

        // "Jump" is Space, "Fire2" the right mouse button.
        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName == "Fire2" ? KeyCode.Mouse1 : KeyCode.Space);

        /// <summary>
        /// Any name other than "Horizontal" reads the vertical keys here, whereas Unity throws for
        /// an axis name that the input settings do not define.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow)
            : Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);

        static int Held(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Screen
    {
        public static Resolution[] resolutions =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;

        public static Resolution currentResolution => new Resolution { width = width, height = height };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible = true;
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // The editor's scene-view drawing: nothing is drawn here.
    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
