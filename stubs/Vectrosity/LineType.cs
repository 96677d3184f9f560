// Stand-in for Vectrosity's LineType (a renderer, not rebuilt).
namespace Vectrosity
{
    public enum LineType
    {
        Continuous,
    }
}
