// Stand-in for the Unity engine's components: MonoBehaviour messages, coroutines and Invoke,
// a plain Transform (position = parent's position + local), and the physics, rendering, camera
// and audio components as plain data (no physics, drawing or sound is done here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public Renderer renderer => gameObject.renderer;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable", null);
            }
        }

        internal bool isLive => !destroyed && isEnabled && gameObject.activeInHierarchy;

        internal virtual void ActivationChanged(bool nowActive)
        {
            if (nowActive && !awake)
            {
                awake = true;
                Call("Awake", null);
                if (destroyed) return;
            }
            if (isEnabled) Call(nowActive ? "OnEnable" : "OnDisable", null);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls the named method, private too, as the engine does; false when there is none.</summary>
        internal bool Call(string methodName, object value)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                methods[(GetType(), methodName)] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                // The engine logs a script's exception and goes on with the frame.
                Debug.Log(e.InnerException);
            }
            return true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public IEnumerator body;
            public float wakeTime;
            public int frame;
        }

        readonly List<Routine> routines = new List<Routine>();
        readonly List<(string name, float time)> invokes = new List<(string, float)>();

        public void StartCoroutine(IEnumerator routine) => Resume(new Routine { body = routine });
        public void StopAllCoroutines() => routines.Clear();

        void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            routine.wakeTime = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
            routine.frame = Time.frameCount;
            routines.Add(routine);
        }

        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time));
        public void CancelInvoke() => invokes.Clear();

        internal override void ActivationChanged(bool nowActive)
        {
            if (!nowActive) routines.Clear();
            base.ActivationChanged(nowActive);
        }

        internal void RunTimers()
        {
            foreach (Routine routine in routines.ToList())
                if (isLive && routine.frame < Time.frameCount && routine.wakeTime <= Time.time) Resume(routine);
            foreach (var invoke in invokes.ToList())
                if (isLive && invoke.time <= Time.time && invokes.Remove(invoke)) Call(invoke.name, null);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            // Unlike Unity, which also applies the parent's rotation and scale, this stub only
            // adds localPosition to the parent's position, and the setter below only subtracts it.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
    }

    /// <summary>
    /// Plain data in this stub: nothing moves the body by its velocity, unlike Unity, whose physics
    /// does so for a body that is not kinematic.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// A writable field here; in Unity rpm is read-only and comes from the wheel simulation.
        /// </summary>
        public float rpm;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Texture : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
        /// <summary>
        /// Unity returns the first enabled Camera tagged MainCamera; this stub returns the Camera
        /// on the first active object with that tag, enabled or not, or null if that object has
        /// none.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once a clip that
        /// does not loop has ended.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
