// Stand-in for UnityEngine.UI.Text (the Unity engine is not rebuilt).
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Color color = Color.white;

        internal override string Describe()
        {
            return "text " + color;
        }
    }
}
