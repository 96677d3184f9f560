// Stand-in for UnityEngine.Object (the Unity engine is not rebuilt): names, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        public static implicit operator bool(Object exists)
        {
            return exists != null && !exists.m_destroyed;
        }

        /// <summary>
        /// worldPositionStays is ignored here, unlike in Unity, which uses it to keep or reset the
        /// clone's world transform.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return Instantiate(original, parent);
        }

        /// <summary>
        /// Clones the whole hierarchy of a GameObject with its components. As Unity's serialization does, the
        /// public fields are copied, and a reference to an object inside the original points into the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // In this stub only a GameObject can be cloned; other types throw at this cast,
            // whereas Unity also clones a component together with its GameObject.
            GameObject clone = ((GameObject)(Object)original).CloneTree(map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform)
                {
                    continue;
                }
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
            clone.name = original.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            return (T)(Object)clone;
        }

        public static void Destroy(Object obj)
        {
            ((GameObject)obj).DestroyTree();
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object && map.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            IList list = value as IList;
            if (list == null)
            {
                return value;
            }
            Array array = value as Array;
            IList result = array != null ? Array.CreateInstance(array.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (array != null)
                {
                    result[i] = Remap(list[i], map);
                }
                else
                {
                    result.Add(Remap(list[i], map));
                }
            }
            return result;
        }
    }
}
