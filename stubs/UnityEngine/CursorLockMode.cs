// Stand-in for UnityEngine.CursorLockMode (the Unity engine is not rebuilt).
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None,
        Locked,
    }
}
