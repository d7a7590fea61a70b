// Stand-in for the Unity engine's GameObject: components, tags, activation with the engine's
// Awake/OnEnable/OnDisable calls, SendMessage, and the static lookups by name and tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every object of the loaded levels, in creation order.</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        /// <summary>
        /// A new object's tag is null in this stub; in Unity it starts as Untagged.
        /// </summary>
        public string tag;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (inScene) all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();

        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            ActivationChanged(was);
        }

        void ActivationChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (was == now) return;
            foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList()) behaviour.ActivationChanged(now);
            foreach (Transform child in transform.children.ToList()) child.gameObject.ActivationChanged(was && child.gameObject.active);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is Behaviour behaviour && activeInHierarchy) behaviour.ActivationChanged(true);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Call(methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal void RemoveComponent(Component component)
        {
            component.destroyed = true;
            components.Remove(component);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
            destroyed = true;
            foreach (Component component in components) component.destroyed = true;
            transform.parent?.children.Remove(transform);
            all.Remove(this);
        }

        /// <summary>Finds an active object by name, or by a path "Parent/Child" of direct parents.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.FirstOrDefault(g => g.activeInHierarchy && MatchesPath(g.transform, path, path.Length - 1));
        }

        static bool MatchesPath(Transform transform, string[] path, int index)
        {
            if (transform == null || transform.name != path[index]) return false;
            return index == 0 || MatchesPath(transform.parent, path, index - 1);
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        /// <summary>
        /// A tag that is not defined gives an empty array here, and so null from FindWithTag and
        /// FindGameObjectWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }
}
