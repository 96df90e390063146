/*
 * Declares a contract for objects that report an integer type identifier.
 */
namespace Bright.Config;

public interface ITypeId
{
    int GetTypeId();
}
