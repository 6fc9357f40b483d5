// Stand-in for the Unity engine (UnityEngine): renderers, materials, lights, cameras, the screen
// and the immediate-mode GUI. Nothing is drawn; the state is kept so that the host can print it.
namespace UnityEngine
{
    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
        public Bounds bounds;
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour { }

    public static class Screen
    {
        public static int width => 1600;
        public static int height => 1200;
    }

    /// <summary>An orthographic camera looking along +z: a pixel maps to world x/y linearly.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 0.8f;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit,
                                       c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z), Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f,
                               (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
    }

    /// <summary>
    /// GUI rects are in GUI coordinates (y down); a control reacts to the frame's click, and a
    /// slider's first and last pixel give its two end values.
    /// </summary>
    public static class GUI
    {
        static Vector2 Point => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        public static bool Button(Rect r, string text) => Input.GetKeyDown(KeyCode.Mouse0) && r.Contains(Point);

        public static float VerticalSlider(Rect r, float value, float topValue, float bottomValue)
        {
            if (!Input.GetKey(KeyCode.Mouse0) || !r.Contains(Point)) return value;
            return topValue + Mathf.Clamp01((Point.y - r.y) / (r.height - 1)) * (bottomValue - topValue);
        }

        public static float HorizontalSlider(Rect r, float value, float leftValue, float rightValue)
        {
            if (!Input.GetKey(KeyCode.Mouse0) || !r.Contains(Point)) return value;
            return leftValue + Mathf.Clamp01((Point.x - r.x) / (r.width - 1)) * (rightValue - leftValue);
        }
    }
}
