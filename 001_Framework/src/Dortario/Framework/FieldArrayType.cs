/*
 * Marks whether a field holds a single value, an array or a 2D array.
 */
namespace Dortario.Framework
{
    public enum FieldArrayType
    {
        None,
        Array,
        Array2D,
    }
}
