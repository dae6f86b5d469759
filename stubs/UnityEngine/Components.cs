// A stand-in for the Unity engine: the renderer, physics body and camera components the scripts use.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public string sortingLayerName = "Default";
    }

    /// Each physics step moves its transform by velocity × the step; no gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// Orthographic, size 5, on a 1920×1080 screen centred on the camera's x and y.
    public class Camera : Component
    {
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            const float pixelsPerUnit = 1080f / 10f;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - 960f) / pixelsPerUnit, centre.y + (position.y - 540f) / pixelsPerUnit, centre.z + position.z);
        }
    }
}
