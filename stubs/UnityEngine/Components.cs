// Stand-in for the Unity engine's built-in components: Animation, AudioSource, Camera, renderers, colliders and NavMeshAgent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default, Once, Loop }

    public sealed class AnimationClip : Object
    {
        public float length;
    }

    public sealed class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
        public int layer;
        public float speed = 1f;
        public float length;
        internal float time;
        internal bool playing;
    }

    // A Once clip stops after length / speed seconds; a Loop clip keeps playing. Playing a clip stops the others of its layer.
    public sealed class Animation : Behaviour
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;

        public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { name = newName, length = clip.length });
        }

        public bool isPlaying { get { return states.Any(s => s.playing); } }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.playing;
        }

        public void Play() { CrossFade(clip.name); }

        public void CrossFade(string name)
        {
            AnimationState state = this[name];
            foreach (AnimationState other in states.Where(s => s.layer == state.layer)) other.playing = false;
            // The switch is immediate, with no blending, unlike Unity, where CrossFade fades the
            // new clip in over a fade length of 0.3 seconds by default.
            state.time = 0f;
            state.playing = true;
        }

        private void Update()
        {
            foreach (AnimationState state in states.Where(s => s.playing))
            {
                state.time += Time.deltaTime * state.speed;
                // Any mode but Loop, Default included, stops the clip at its length; Unity also
                // has modes such as PingPong and ClampForever that keep a clip going.
                if (state.wrapMode != WrapMode.Loop && state.time >= state.length) state.playing = false;
            }
        }
    }

    // No sound is made: it plays from Play until it is disabled.
    public sealed class AudioSource : Behaviour
    {
        public float volume = 1f;
        private bool playing;

        public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }

        /// <summary>
        /// Play needs no clip and never ends on its own here, unlike Unity, where a non-looping
        /// source stops playing at the end of its clip.
        /// </summary>
        public void Play() { playing = true; }

        private void OnDisable() { playing = false; }
    }

    public sealed class AudioListener : Behaviour { }

    public sealed class Camera : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component { }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public abstract Bounds bounds { get; }

        // Distance along the ray to where it enters the collider, or -1: a ray that starts inside does not hit it.
        internal abstract float Enter(Vector3 origin, Vector3 direction);
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;

        private float worldRadius
        {
            get
            {
                // Only the object's own localScale counts, not its parents', unlike Unity, which
                // sizes the sphere by the world scale.
                Vector3 scale = transform.localScale;
                return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            }
        }

        public override Bounds bounds { get { return new Bounds(transform.position, Vector3.one * (2f * worldRadius)); } }

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            Vector3 toOrigin = origin - transform.position;
            float b = Vector3.Dot(toOrigin, direction), c = toOrigin.sqrMagnitude - worldRadius * worldRadius;
            if (c <= 0f || b > 0f || b * b - c < 0f) return -1f;
            return -b - (float)Math.Sqrt(b * b - c);
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box ignores rotation and parent scale, so raycasts test this axis-aligned box,
        /// unlike Unity, which tests the rotated box.
        /// </summary>
        public override Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.localScale)); } }

        internal override float Enter(Vector3 origin, Vector3 direction)
        {
            Bounds box = bounds;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return -1f;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > 0f && near <= far ? near : -1f;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object that the ray enters within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 ray = direction.normalized;
            bool hit = false;
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                float distance = collider.enabled ? collider.Enter(origin, ray) : -1f;
                if (distance < 0f || distance > maxDistance || (hit && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { point = origin + ray * distance, distance = distance, collider = collider };
                hit = true;
            }
            return hit;
        }
    }

    // There is no navmesh: the agent moves its transform straight toward the destination and stops within stoppingDistance.
    public sealed class NavMeshAgent : Behaviour
    {
        private Vector3 target;
        private bool hasTarget;
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { target = value; hasTarget = true; }
        }

        private void Update()
        {
            float distance = Vector3.Distance(transform.position, target) - stoppingDistance;
            // The agent moves at full speed from the first frame and never turns the transform,
            // unlike Unity's agent, which accelerates and by default rotates along its path.
            if (hasTarget && distance > 0f) transform.position = Vector3.MoveTowards(transform.position, target, Math.Min(speed * Time.deltaTime, distance));
        }
    }
}
