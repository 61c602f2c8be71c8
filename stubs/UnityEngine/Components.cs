// Stand-in for the Unity engine (not the engine itself): sound, animation, rendering and physics
// components that keep state only; nothing is heard or drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop;
        public float time;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, however long the clip is, unlike Unity, where
        /// it turns false once a non-looping clip has played to its end.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>
    /// Keeps the current state, its time, the triggers and the integers. The host describes the
    /// controller: states with a length, behaviours, timed events and the state that follows at
    /// their end, and the trigger that leads into a state.
    /// </summary>
    public class Animator : Behaviour
    {
        public class State
        {
            public float length = 1f;
            public string next;
            public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
            public (float time, string method)[] events = new (float, string)[0];
        }

        Dictionary<string, State> states = new Dictionary<string, State>();
        Dictionary<string, string> transitions = new Dictionary<string, string>();
        List<string> triggers = new List<string>();
        Dictionary<string, int> integers = new Dictionary<string, int>();
        State current;
        float stateTime;
        public string defaultState;
        public string currentState { get; private set; }

        public void AddState(string name, State state) => states[name] = state;
        public void AddTransition(string trigger, string toState) => transitions[trigger] = toState;
        public bool IsTriggerSet(string trigger) => triggers.Contains(trigger);
        public int GetInteger(string name) => integers.TryGetValue(name, out var v) ? v : 0;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Enter(stateName, normalizedTime);
        public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
        public void ResetTrigger(string name) => triggers.Remove(name);
        public void SetInteger(string name, int value) => integers[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = current?.length ?? 0f };

        void Enter(string name, float normalizedTime)
        {
            if (current != null)
                foreach (var b in current.behaviours) b.OnStateExit(this, GetCurrentAnimatorStateInfo(0), 0);
            current = states.TryGetValue(name, out var s) ? s : new State();
            currentState = name;
            stateTime = normalizedTime * current.length;
            foreach (var b in current.behaviours) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
        }

        internal void Tick(float deltaTime)
        {
            if (!enabled) return;
            if (current == null && defaultState != null) Enter(defaultState, 0);
            var trigger = triggers.FirstOrDefault(transitions.ContainsKey);
            if (trigger != null) { triggers.Remove(trigger); Enter(transitions[trigger], 0); return; }
            if (current == null) return;
            float before = stateTime;
            stateTime += deltaTime;
            var state = current;
            foreach (var e in state.events.Where(e => e.time > before && e.time <= stateTime))
                gameObject.SendMessage(e.method);
            if (state == current && state.next != null && stateTime >= state.length) Enter(state.next, 0);
        }

        internal void AfterClone()
        {
            triggers = new List<string>(triggers);
            integers = new Dictionary<string, int>(integers);
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetColor(string name, Color value) => properties[name] = value;
        public Color GetColor(string name) => properties.TryGetValue(name, out var v) ? (Color)v : default;
        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out var v) ? (float)v : 0f;
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out var v) ? (Vector4)v : default;
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public Texture GetTexture(string name) => properties.TryGetValue(name, out var v) ? (Texture)v : null;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren = true) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; } = Color.white;
        public static Material skybox { get; set; } = new Material();
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    /// <summary>Moves as asked; the ground is the plane y = 0, and what is already below it falls on.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>
        /// Only the plane y = 0 stops the motion and every other collider is passed through, unlike
        /// Unity's CharacterController, which collides with them and slides along them.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var from = transform.position;
            var to = from + motion;
            isGrounded = from.y >= 0f && to.y <= 0f;
            if (isGrounded) to.y = 0f;
            transform.position = to;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Casts against the enabled box colliders of active objects, axis-aligned in world space.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            direction = direction.normalized;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
            {
                var t = box.transform;
                var c = t.TransformPoint(box.center);
                var half = Vector3.Scale(box.size, t.localScale) / 2f;
                float near = 0f, far = best;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float d = axis == 0 ? direction.x : axis == 1 ? direction.y : direction.z;
                    float lo = (axis == 0 ? c.x - half.x : axis == 1 ? c.y - half.y : c.z - half.z);
                    float hi = (axis == 0 ? c.x + half.x : axis == 1 ? c.y + half.y : c.z + half.z);
                    if (Math.Abs(d) < 1e-6f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                // An origin inside a box gives a hit at distance 0, since near starts at 0, unlike
                // Unity, where a ray does not detect a collider it starts inside.
                if (!miss && near <= best) { best = near; found = true; hitInfo = new RaycastHit { collider = box, distance = near }; }
            }
            return found;
        }
    }
}
