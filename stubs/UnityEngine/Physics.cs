// Stand-in for the Unity engine (UnityEngine): rays cast against box colliders, rigidbodies,
// wheel colliders (settings and pose only; no tyre simulation) and collision reports.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collider : Component { }

    /// <summary>An axis-aligned box at its object's world position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Intersect(Ray ray, out float distance)
        {
            // The object's rotation and scale are ignored here; Unity turns and scales a
            // BoxCollider with its transform.
            Vector3 c = transform.position + center;
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            // A ray that starts inside the box hits it at distance 0; Unity's Raycast does not
            // detect colliders that contain the origin.
            distance = near;
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest box collider of an active object on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                // Layers and parent activity are not checked; Unity's default mask skips the
                // Ignore Raycast layer.
                if (!go.activeSelf) continue;
                foreach (Component c in go.Components)
                    if (c is BoxCollider box && box.Intersect(ray, out float d) && d < best)
                    {
                        best = d;
                        hit = new RaycastHit { collider = box, distance = d, point = ray.origin + ray.direction * d };
                    }
            }
            return hit.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct JointSpring
    {
        public float spring, damper, targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public class WheelCollider : Collider
    {
        public float radius, suspensionDistance, wheelDampingRate, forceAppPointDistance, mass;
        public float steerAngle, motorTorque, brakeTorque;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;

        /// <summary>The wheel's world position, and its rotation turned by the steer angle.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            // Unity's pose also includes suspension travel and wheel spin; here only the steer
            // angle turns it.
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public struct ContactPoint
    {
        public Vector3 normal;
        public Collider thisCollider;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>The index of a named layer, or -1 when the project defines no such layer.</summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
    }
}
