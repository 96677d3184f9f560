// Stand-in for the Unity player's frame loop (the Unity engine is not rebuilt): runs the frames of the scene at
// 60 a second in real time, and prints the screen.
using System;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// One frame: Start for each active behaviour not yet started, then Update for each.
        /// </summary>
        public static void RunFrame()
        {
            float end = Time.realtimeSinceStartup + Time.deltaTime;
            Input.NextFrame();
            foreach (string message in new[] { "Start", "Update" })
            {
                Walk(go =>
                {
                    foreach (Component component in go.m_components.ToArray())
                    {
                        MonoBehaviour behaviour = component as MonoBehaviour;
                        if (behaviour != null && behaviour.isActiveAndEnabled && behaviour.m_started == (message == "Update"))
                        {
                            behaviour.m_started = true;
                            behaviour.Send(message);
                        }
                    }
                });
            }
            int wait = (int)((end - Time.realtimeSinceStartup) * 1000);
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
        }

        /// <summary>
        /// Each active object, indented under its parent, with what its components show; then the cursor.
        /// </summary>
        public static void Print(TextWriter output)
        {
            Walk((go, depth) =>
            {
                string line = new string(' ', 2 * depth) + go.name.Replace("\0", "");
                foreach (Component component in go.m_components)
                {
                    string shown = component.Describe();
                    line += shown == null ? "" : "  " + shown;
                }
                output.WriteLine(line);
            });
            output.WriteLine("cursor " + Cursor.lockState);
        }

        internal static void Walk(Action<GameObject> visit)
        {
            Walk((go, depth) => visit(go));
        }

        private static void Walk(Action<GameObject, int> visit)
        {
            foreach (GameObject root in GameObject.s_roots.ToArray())
            {
                Walk(root, 0, visit);
            }
        }

        private static void Walk(GameObject go, int depth, Action<GameObject, int> visit)
        {
            if (!go.activeSelf || go.m_destroyed)
            {
                return;
            }
            visit(go, depth);
            foreach (Transform child in go.transform)
            {
                Walk(child.gameObject, depth + 1, visit);
            }
        }
    }
}
