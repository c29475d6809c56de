// Stand-in for the Unity engine (not Unity itself): value types, physics, audio and drawing members.
// Nothing is simulated or drawn: forces change velocities, sounds and draws are logged or dropped.
using System;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum KeyCode { None, Escape, F, G, Home, Menu }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    /// <summary>A rotation kept as its Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity, angularVelocity;

        /// <summary>
        /// mode is ignored and the velocity always changes at once by force over mass, as Unity's
        /// Impulse mode does; Unity's other modes scale by the physics step or ignore the mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force / mass; }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
        /// <summary>
        /// Unity turns the force from local into world space first; here it is used as given.
        /// </summary>
        public void AddRelativeForce(Vector3 force) { AddForce(force); }
        public void AddTorque(Vector3 torque) { angularVelocity += torque / mass; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            // radius is ignored and the push does not weaken with distance, unlike Unity, which
            // fades it across the radius.
            AddForce((transform.position - position).normalized * force);
        }
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play() { Debug.Log("Sound: " + name + " plays " + (clip == null ? "nothing" : clip.name)); }
        public void Stop() { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { Debug.Log("Sound: " + name + " plays " + (oneShot == null ? "nothing" : oneShot.name)); }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, Vector2> offsets = new System.Collections.Generic.Dictionary<string, Vector2>();
        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class GUI
    {
        public static Color color { get; set; } = new Color(1, 1, 1, 1);
        public static int depth { get; set; }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size here; Unity reports the real screen or window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
