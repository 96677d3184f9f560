// Stand-in for UnityEngine.UI.Image (the Unity engine is not rebuilt).
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        internal override string Describe()
        {
            return string.Format("image {0} fill {1}", sprite ? sprite.name : "none", fillAmount);
        }
    }
}
