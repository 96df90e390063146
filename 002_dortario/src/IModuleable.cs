/*
 * Contract for a container that adds, finds and removes ModuleBase modules by type.
 */
using ET;

public interface IModuleable // 模块容器 接口
{
    /// <summary>
    /// The new() constraint lets an implementer create T through its parameterless constructor.
    /// </summary>
    ETTask<T> AddModule<T>() where T : ModuleBase,new();
    bool TryGetModule<T>(out T t) where T : ModuleBase;
    void RemoveModule<T>() where T : ModuleBase;
}
