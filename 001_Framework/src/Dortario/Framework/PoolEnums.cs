/*
 * Pool settings: how a pool clears when a new scene loads, and what a full pool returns.
 */
namespace Dortario.Framework
{
    public enum PoolAutoClearType
    {
        Never,
        DestroyOnLoadNewScene,
        PushInPoolOnLoadNewScene,
    }

    public enum PoolIsFullGetStrategy
    {
        ReturnNull,
        ReturnFirst,
    }
}
