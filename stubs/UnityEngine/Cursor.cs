// Stand-in for UnityEngine.Cursor (the Unity engine is not rebuilt).
namespace UnityEngine
{
    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}
