// Stand-in for the Unity engine (UnityEngine): the scene's object list and the player loop that
// sends the script messages by name, as Unity does: Awake when a component is added (after the
// scene has loaded, for the scene's own), Main once and then Start before its first frame, then
// each frame OnMouseDown, FixedUpdate (one fixed 0.02 s step a frame), Update, animation,
// LateUpdate and OnGUI. An exception in one message is printed and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> added = new List<Component>(), started = new List<Component>();
        static bool loading;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Builds a scene: Awake reaches its components once all of them are set.</summary>
        public static void Load(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (Component c in added.ToList()) Send(c, "Awake");
            added.Clear();
        }

        /// <summary>Empties the scene and rewinds time and input.</summary>
        public static void Reset()
        {
            objects.Clear();
            added.Clear();
            started.Clear();
            Time.time = 0;
            Input.Clear();
            AudioSource.Played.Clear();
        }

        internal static void Added(Component c)
        {
            if (loading) added.Add(c);
            else Send(c, "Awake");
        }

        public static void Frame()
        {
            Time.time += Time.fixedDeltaTime;
            List<Component> live = objects.ToList().Where(go => go.activeSelf)
                .SelectMany(go => go.Components).Where(c => !(c is Behaviour b) || b.enabled).ToList();
            foreach (Component c in live.Where(c => c is MonoBehaviour && !started.Contains(c)).ToList())
            {
                started.Add(c);
                Send(c, "Main");
                Send(c, "Start");
            }
            if (Input.GetKeyDown(KeyCode.Mouse0) && Camera.main != null
                && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                hit.collider.gameObject.SendMessage("OnMouseDown");
            foreach (Component c in live) Send(c, "FixedUpdate");
            foreach (Component c in live) Send(c, "Update");
            foreach (Component c in live) if (c is Animation a) a.Advance(Time.deltaTime);
            foreach (Component c in live) Send(c, "LateUpdate");
            foreach (Component c in live) Send(c, "OnGUI");
            Input.EndFrame();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(Component c, string message, object value = null)
        {
            if (!(c is MonoBehaviour)) return;
            Type t = c.GetType();
            if (!methods.TryGetValue((t, message), out MethodInfo m))
                methods[(t, message)] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{c.name}.{t.Name}.{message}: {e.InnerException}"); }
        }
    }
}
