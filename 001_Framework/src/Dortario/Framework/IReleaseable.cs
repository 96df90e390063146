/*
 * Lets an object report whether it can be released right now.
 */
namespace Dortario.Framework
{
    public interface IReleaseable
    {
        bool IsReleaseable();
    }
}
