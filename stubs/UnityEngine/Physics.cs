// Stand-in for the Unity engine, which is not rebuilt: colliders, rays cast into the scene, the camera.
using System;

namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    // Unity's physics sets rpm; here the host does.
    public class WheelCollider : Component
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;
        public float rpm;
        public float steerAngle;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // the nearest box hit within the distance; a ray that starts inside a box does not hit it
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float nearest = maxDistance;
            foreach (GameObject o in GameObject.scene)
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null || !o.activeInHierarchy) continue;
                Quaternion inverse = Quaternion.Inverse(o.transform.rotation);
                Vector3 from = inverse * (origin - o.transform.position) - box.center, along = inverse * direction;
                float enter = float.MinValue, exit = nearest;
                for (int i = 0; i < 3; i++)
                {
                    float half = box.size[i] / 2;
                    if (along[i] == 0f)
                    {
                        if (Math.Abs(from[i]) > half) enter = float.MaxValue;
                        continue;
                    }
                    float a = (-half - from[i]) / along[i], b = (half - from[i]) / along[i];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter <= 0f || enter > exit) continue;
                nearest = enter;
                hitInfo.point = origin + direction * enter;
                hitInfo.transform = o.transform;
            }
            return hitInfo.transform != null;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.scene.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        // perspective, from the field of view and the screen's aspect
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
