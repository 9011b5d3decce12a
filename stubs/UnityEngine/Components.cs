// Stand-in for the Unity engine's physics 2D, sprites, sound and animator: plain state, no renderer or device.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass);

        /// <summary>
        /// Torque is added straight to angularVelocity with no inertia or time step here, whereas
        /// Unity's default force mode scales it by the body's inertia over the physics step.
        /// </summary>
        public void AddTorque(float torque) => angularVelocity += torque;
    }

    /// <summary>Tested as an axis-aligned box in world space.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal abstract Vector2 Extents(Vector3 scale);

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Center(), b = other.Center();
            Vector2 ea = Extents(transform.lossyScale), eb = other.Extents(other.transform.lossyScale);
            return System.Math.Abs(a.x - b.x) < ea.x + eb.x && System.Math.Abs(a.y - b.y) < ea.y + eb.y;
        }

        Vector2 Center() => transform.position + Vector3.Scale(transform.lossyScale, offset);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents(Vector3 scale) => new Vector2(System.Math.Abs(scale.x * size.x / 2), System.Math.Abs(scale.y * size.y / 2));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents(Vector3 scale)
        {
            // A circle is tested here as the square around it, so corner contacts count that
            // Unity, which uses the true circle, would not.
            var r = radius * System.Math.Max(System.Math.Abs(scale.x), System.Math.Abs(scale.y));
            return new Vector2(r, r);
        }
    }

    public class Collision2D
    {
        readonly Collider2D collider;
        internal Collision2D(Collider2D other) => collider = other;
        public GameObject gameObject => collider.gameObject;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public bool flipX, flipY;
        public Color color = Color.white;
    }

    /// <summary>No sound device: Play writes the clip's name to standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Sound(clip);
        }

        public void Stop() => isPlaying = false;
    }

    /// <summary>Remembers its state and parameters; the host ties animation events to a state, trigger or bool value.</summary>
    public class Animator : Behaviour
    {
        public string state;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<(string when, bool value, string method, float delay)> events = new List<(string, bool, string, float)>();

        internal override void OnCopy()
        {
            bools = new Dictionary<string, bool>(bools);
            events = events.ToList();
        }

        /// <summary>Calls methodName on this object's scripts delay seconds after the state, trigger or bool value is reached.</summary>
        public void AddEvent(string when, string methodName, float delay, bool value = true) => events.Add((when, value, methodName, delay));

        public void Play(string stateName) => Enter(stateName);
        public void SetTrigger(string name) => Enter(name);
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            bools[name] = value;
            Fire(name, value);
        }

        void Enter(string stateName)
        {
            if (state == stateName) return;
            state = stateName;
            Fire(stateName, true);
        }

        void Fire(string when, bool value)
        {
            foreach (var e in events.Where(e => e.when == when && e.value == value))
                Engine.Schedule(this, e.delay, -1, () => Engine.Send(gameObject, e.method));
        }
    }
}
