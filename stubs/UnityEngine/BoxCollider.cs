// Stand-in for UnityEngine.BoxCollider (the Unity engine is not rebuilt): a click reaches a button only while
// its collider is enabled.
namespace UnityEngine
{
    public class BoxCollider : Behaviour
    {
    }
}
