/*
 * Wraps one shared FullSerializer fsSerializer to turn objects into JSON text and back. Serialize
 * converts a value to fsData, prints it as indented or compact JSON, and by default passes the
 * text through StringEncryption.EncryptDES. The Type-based Deserialize does the reverse: it runs
 * StringEncryption.DecryptDES first unless its flag is false. Text written with encryption on must
 * be read with the flag on, and plain text with it off. The generic Deserialize reads plain JSON
 * only.
 */
using FullSerializer;

using System;

namespace Dortario.Framework
{
    /// <summary>
    /// 全序列化组件简单封装
    /// http://fullserializer.azurewebsites.net/
    /// </summary>
    public static class FullSerializerAPI
    {
        static readonly fsSerializer _serializer = new fsSerializer();

        /// <summary> 将对象转换为字符串 </summary>
        public static string Serialize(Type type, object value, bool isPretty = false, bool isEncryption = true)
        {
            // serialize the data
            fsData data;
            fsResult r = _serializer.TrySerialize(type, value, out data);
            // Throws when the result failed or carries warnings, so a value that serializes only
            // in part stops the call instead of producing incomplete JSON.
            r.AssertSuccessWithoutWarnings();

            // emit the data via JSON
            if (isPretty)
            {
                string json_0 = fsJsonPrinter.PrettyJson(data);

                if (isEncryption)
                {
                    json_0 = StringEncryption.EncryptDES(json_0);
                }

                return json_0;
            }
            else
            {
                var json = fsJsonPrinter.CompressedJson(data);

                if (isEncryption)
                {
                    json = StringEncryption.EncryptDES(json);
                }
                return json;
            }
        }
        /// <summary> 将字符串转换为object </summary>
        public static object Deserialize(Type type, string serializedState, bool isDeserialize = true)
        {
            if (isDeserialize)
            {
                serializedState = StringEncryption.DecryptDES(serializedState);
            }
            // step 1: parse the JSON data
            fsData data = fsJsonParser.Parse(serializedState);

            // step 2: deserialize the data
            object deserialized = null;
            // The same check as in Serialize: a failed or warning-bearing result throws instead of
            // returning the object.
            _serializer.TryDeserialize(data, type, ref deserialized).AssertSuccessWithoutWarnings();
            return deserialized;
        }

        /// <summary> 将字符串转换为object </summary>
        public static T Deserialize<T>(string jsonStr) where T : new()
        {
            // 解析JSON数据
            fsData data = fsJsonParser.Parse(jsonStr);

            // 反序列化数据
            T deserialized = new T();
            // Starts from the instance made by new T() and fills it in place through the ref
            // argument.
            _serializer.TryDeserialize(data, ref deserialized);

            return deserialized;
        }
    }
}
