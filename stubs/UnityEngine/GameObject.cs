// Stand-in for UnityEngine.GameObject (the Unity engine is not rebuilt). A new GameObject is a root of the scene;
// a prefab (see Resources) is none, so it takes no part in the frame loop until it is instantiated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> s_roots = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        private readonly Transform m_transform;
        private bool m_active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool inScene)
        {
            this.name = name;
            // The Transform is kept apart from m_components, so GetComponent<Transform>() gives
            // null in this stub, while Unity returns the transform.
            m_transform = new Transform();
            m_transform.gameObject = this;
            if (inScene)
            {
                s_roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public bool activeSelf
        {
            get { return m_active; }
        }

        public bool activeInHierarchy
        {
            // A root counts as active only while it is listed in s_roots, so a prefab is never
            // active in the hierarchy; Unity has no such list.
            get { return m_active && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : s_roots.Contains(this)); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_active = value;
            Changed(was);
        }

        /// <summary>
        /// The new() constraint limits this to components with a public parameterless constructor;
        /// Unity's AddComponent&lt;T&gt; has no such constraint.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.Activate(true);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// The first active object of that name in the scene; "a/b" finds a b whose parent is named a.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject found = null;
            string[] path = name.Split('/');
            PlayerLoop.Walk(go => found = found ?? (go.Matches(path, path.Length - 1) ? go : null));
            return found;
        }

        private bool Matches(string[] path, int index)
        {
            if (name != path[index])
            {
                return false;
            }
            return index == 0 || (transform.parent != null && transform.parent.gameObject.Matches(path, index - 1));
        }

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable as Unity does when activeInHierarchy was and is no longer.
        /// </summary>
        internal void Changed(bool was)
        {
            if (was != activeInHierarchy)
            {
                Activate(!was);
            }
        }

        private void Activate(bool active)
        {
            foreach (Component component in m_components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Activate(active);
                }
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.m_active)
                {
                    child.gameObject.Activate(active);
                }
            }
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(name, false);
            clone.m_active = m_active;
            map[this] = clone;
            map[transform] = clone.transform;
            foreach (Component component in m_components)
            {
                Component copy = (Component)System.Activator.CreateInstance(component.GetType());
                copy.gameObject = clone;
                clone.m_components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CloneTree(map).transform.Attach(clone.transform);
            }
            return clone;
        }

        internal void DestroyTree()
        {
            bool was = activeInHierarchy;
            transform.Detach();
            if (was)
            {
                Activate(false);
            }
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            m_destroyed = true;
            foreach (Component component in m_components)
            {
                component.m_destroyed = true;
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.m_awoken)
                {
                    behaviour.Send("OnDestroy");
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }
}
