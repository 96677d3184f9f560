// Stand-in for UnityEngine.Time (the Unity engine is not rebuilt): 60 frames a second.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();

        public static float deltaTime
        {
            get { return 1f / 60f; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_clock.Elapsed.TotalSeconds; }
        }
    }
}
