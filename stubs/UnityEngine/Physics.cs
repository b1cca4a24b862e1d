/*
 * Stand-in for the Unity engine's cameras and physics: a perspective camera (vertical field of
 * view 60 degrees, a 1920 x 1080 screen), or an orthographic one, that looks along +z from its
 * position, and raycasts against the axis-aligned BoxColliders of active objects.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;
        static readonly float tanHalfFov = MathF.Tan(30 * MathF.PI / 180);
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");

        public static Camera[] allCameras => FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();

        // The offset from the camera of the point under a screen pixel, distance units ahead; an
        // orthographic view is orthographicSize half high at any distance.
        Vector3 Ahead(Vector3 screen, float distance)
        {
            float height = orthographic ? orthographicSize : tanHalfFov * distance;
            return new Vector3((screen.x / pixelWidth * 2 - 1) * height * pixelWidth / pixelHeight, (screen.y / pixelHeight * 2 - 1) * height, distance);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(transform.position, Ahead(pos, 1));
        }

        // pos.z is the distance ahead of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 pos)
        {
            return transform.position + Ahead(pos, pos.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            float height = tanHalfFov * offset.z;
            return new Vector3((offset.x / (height * pixelWidth / pixelHeight) + 1) / 2 * pixelWidth, (offset.y / height + 1) / 2 * pixelHeight, offset.z);
        }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // Nearest hit along the ray among the colliders of active objects in layerMask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~(1 << 2))
        {
            hitInfo = default;
            foreach (var collider in Object.FindObjectsOfType<BoxCollider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float distance = collider.Hit(ray);
                if (distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * distance, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    // An axis-aligned box around position + center, ignoring rotation.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3 Min => transform.position + center - size / 2;
        Vector3 Max => transform.position + center + size / 2;

        // The distance along the ray to the box, or -1 when the ray misses it.
        internal float Hit(Ray ray)
        {
            Vector3 min = Min, max = Max;
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (d == 0)
                {
                    if (o < min[i] || o > max[i])
                        return -1;
                    continue;
                }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }

        internal bool Overlaps(BoxCollider box)
        {
            Vector3 min = Min, max = Max, otherMin = box.Min, otherMax = box.Max;
            for (int i = 0; i < 3; i++)
                if (min[i] >= otherMax[i] || otherMin[i] >= max[i])
                    return false;
            return true;
        }
    }
}
