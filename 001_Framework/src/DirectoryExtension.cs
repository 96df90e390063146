using System.Collections.Generic;

public static class DirectoryExtension
{
    /// <summary>
    /// 获取字典中指定键对应的值，如果字典中不存在该键，则创建一个新的默认值并添加到字典中
    /// </summary>
    /// <typeparam name="T1">字典键的类型</typeparam>
    /// <typeparam name="T2">字典值的类型</typeparam>
    /// <param name="dic">目标字典</param>
    /// <param name="key">要查找的键</param>
    /// <returns>字典中指定键对应的值，如果没有则返回一个新的默认值</returns>
    public static T2 GetOrAdd<T1, T2>(this Dictionary<T1, T2> dic, T1 key) where T2 : new()
    {
        // Requires a parameterless constructor. The stored instance is returned, so later changes
        // to it are visible through the dictionary.
        if (!dic.ContainsKey(key))
        {
            dic.Add(key, new T2());
        }

        return dic[key];
    }

}
