// Stand-in for UnityEngine.KeyCode (the Unity engine is not rebuilt): the keys that the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Tab,
        Alpha1,
        Alpha2,
        L,
        O,
        P,
        RightControl,
        F1,
    }
}
