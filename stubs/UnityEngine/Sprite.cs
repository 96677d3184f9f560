// Stand-in for UnityEngine.Sprite (the Unity engine is not rebuilt): a name, for the blank placeholders.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
