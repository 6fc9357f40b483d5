// Stand-in for the Unity engine (UnityEngine): keyboard and mouse state, time and application
// flags. The host sets the input before each frame; a key name and its KeyCode are one key.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Semicolon, Period, Comma, Slash, Quote, Mouse0, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static float scroll;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;

        /// <summary>The KeyCode of a Unity key name ("w", ";", "."), or None.</summary>
        public static KeyCode Key(string name)
        {
            switch (name)
            {
                case ";": return KeyCode.Semicolon;
                case ".": return KeyCode.Period;
                case ",": return KeyCode.Comma;
                case "/": return KeyCode.Slash;
                case "'": return KeyCode.Quote;
            }
            return name.Length == 1 && char.IsLetter(name[0]) ? KeyCode.A + (char.ToLower(name[0]) - 'a') : KeyCode.None;
        }

        // The host's side: what the player does before the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        public static void SetMouse(Vector3 position) => mousePosition = position;

        public static void SetScroll(float delta) => scroll = delta;

        internal static void EndFrame()
        {
            before.Clear();
            before.UnionWith(held);
            scroll = 0;
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => fixedDeltaTime;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Application
    {
        public static bool isEditor => false;
    }
}
