// Stand-in for UnityEngine.MonoBehaviour (the Unity engine is not rebuilt): sends the script its messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) and logs what they throw, as Unity does.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        internal void Activate(bool active)
        {
            if (active && !m_awoken)
            {
                m_awoken = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send(active ? "OnEnable" : "OnDisable");
            }
        }

        internal void Send(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null)
                {
                    continue;
                }
                try
                {
                    method.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log(e.InnerException);
                }
                return;
            }
        }
    }
}
