// Stand-in for Vectrosity's VectorObject2D (a renderer, not rebuilt): the object of a drawn line, showing what
// the line draws.
using UnityEngine;

namespace Vectrosity
{
    public class VectorObject2D : MonoBehaviour
    {
        public string shape;

        internal override string Describe()
        {
            return shape;
        }
    }
}
