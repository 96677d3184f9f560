// Stand-in for UnityEngine.Application (the Unity engine is not rebuilt): the streaming assets lie beside the
// built program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); }
        }
    }
}
