// Stand-in for Unity's touch input, camera and 2D physics (UnityEngine): the host sets the touches;
// the camera is orthographic; a raycast is a point test over the scene's 2D box colliders.
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>Set by the host, as the device would, before a frame runs.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 640, pixelHeight = 960;

        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            return new Vector3(transform.position.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                transform.position.y + (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.position, s = transform.localScale;
            return System.Math.Abs(point.x - p.x) <= size.x * s.x / 2 && System.Math.Abs(point.y - p.y) <= size.y * s.y / 2;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>A point test at origin: direction and distance are not used.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D
            {
                collider = Object.FindObjectsOfType<Collider2D>()
                    .FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(origin))
            };
        }
    }
}
