// Stand-in for Vectrosity's Joins (a renderer, not rebuilt).
namespace Vectrosity
{
    public enum Joins
    {
        None,
        Weld,
    }
}
