/*
 * Extension helpers for protobuf types. They convert between Timestamp or Duration and DateTime or
 * TimeSpan, compare two Timestamps by day, and bulk-add, search and get-or-create entries on
 * RepeatedField and MapField. Values are converted to UTC before building a Timestamp and back to
 * local time when reading one.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Dortario.Framework;
using System;
using System.Collections.Generic;

/// <summary>
/// protobuf扩展类
/// </summary>
public static class ProtobufExtension
{
    public static bool IsSameDay(this Timestamp timestamp1, Timestamp timestamp2)
    {
        // Both stamps are converted to local time first, so the day comparison uses local times
        // rather than UTC.
        return timestamp1.ToLocalDateTime().IsSameDay (timestamp2.ToLocalDateTime());
    }
    /// <summary>
    /// 转换为protobuf时间戳
    /// </summary>
    /// <returns></returns>
    public static Timestamp ToTimeStramp(this DateTime datetime) {
        // Timestamp.FromDateTime accepts only UTC values, so the value is converted first, and a
        // DateTime of Unspecified kind is treated as local by ToUniversalTime.
        return Timestamp.FromDateTime(datetime.ToUniversalTime());
    }
    /// <summary>
    /// 将protobuf的utc时间戳转换为local时间
    /// </summary>
    /// <returns></returns>
    public static DateTime ToLocalDateTime(this Timestamp timestamp)
    {
        return timestamp.ToDateTime().ToLocalTime();
    }
    /// <summary>
    /// 转换为protobuf时间段
    /// </summary>
    /// <returns></returns>
    public static Duration ToDuration(this TimeSpan timespan)
    {
        return Duration.FromTimeSpan(timespan);
    }

    /// <summary>
    /// list集合批量加入
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    /// <param name="arr"></param>
    public static void AddRange<T>(this RepeatedField<T> list, T[] arr)
    {
        // Each element is appended in array order, after any elements the field already holds.
        foreach (var item in arr)
        {
            list.Add(item);
        }
    }
    /// <summary>
    /// 查询委托返回index
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="array"></param>
    /// <param name="del"></param>
    /// <returns></returns>
    public static int FindIndex2<T>(this RepeatedField<T> array, Func<T, bool> del)
    {
        // A null field returns -1, the same as no match, and otherwise the index of the first
        // match is returned.
        if (array == null) return -1;
        for (int i = 0; i < array.Count; i++)
        {
            if (del(array[i])) return i;
        }
        return -1;
    }
    public static int FindIndex2<T>(this RepeatedField<T> array, T val)
    {
        if (array == null) return -1;
        for (int i = 0; i < array.Count; i++)
        {
            // Matching uses the element's own Equals, so for message types it compares field
            // contents.
            if (array[i].Equals(val)) return i;
        }
        return -1;
    }
    /// <summary>
    /// proto map类型添加元素之间转换方法
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <param name="map"></param>
    /// <param name="dic"></param>
    public static void AddRange<T1, T2>(this MapField<T1, T2> map, MapField<T1, T2> dic)
    {
        foreach (var item in dic)
        {
            // MapField.Add throws on a key that is already present, so merging maps with
            // overlapping keys stops with an exception instead of overwriting.
            map.Add(item.Key, item.Value);
        }
    }
    public static void AddRange<T1, T2>(this MapField<T1, T2> map, Dictionary<T1, T2> dic)
    {
        foreach (var item in dic)
        {
            map.Add(item.Key, item.Value);
        }
    }

    public static T2 GetOrAdd<T1, T2>(this MapField<T1, T2> map, T1 key) where T2 : class, new()
    {
        // A missing key gets a new T2 stored in the map, so later calls with the same key return
        // that same instance.
        if (!map.TryGetValue(key, out var value))
        {
            value = new T2();
            map.Add(key, value);
        }
        return value;
    }

}
