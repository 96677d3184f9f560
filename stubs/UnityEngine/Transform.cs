// Stand-in for UnityEngine.Transform (the Unity engine is not rebuilt): the hierarchy of the scene's objects.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> m_children = new List<Transform>();
        private Transform m_parent;

        public Transform parent
        {
            get { return m_parent; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// A null parent makes the object a root of the scene.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Detach();
            if (parent != null)
            {
                Attach(parent);
            }
            else
            {
                GameObject.s_roots.Add(gameObject);
            }
            gameObject.Changed(was);
        }

        /// <summary>
        /// The children as they are now, so that a child may be destroyed while they are walked.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }

        internal void Attach(Transform parent)
        {
            m_parent = parent;
            parent.m_children.Add(this);
        }

        internal void Detach()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            GameObject.s_roots.Remove(gameObject);
            m_parent = null;
        }
    }
}
