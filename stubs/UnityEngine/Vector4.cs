// Stand-in for UnityEngine.Vector4 (the Unity engine is not rebuilt).
namespace UnityEngine
{
    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }
}
