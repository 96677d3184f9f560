// Stand-in for UnityEngine.HideInInspector (the Unity engine is not rebuilt).
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
