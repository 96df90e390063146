/*
 * Turns protobuf messages into bytes and back, and writes a message to a file. When asked, it
 * routes the bytes through the same En call with the same XoI value in both directions. A nested
 * helper builds a fixed-length key string from a seeded random sequence and caches it on first
 * read.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.IO;

/// <summary>
/// Protobuf序列化与反序列化
/// </summary>
public class ProtobufSerializer
{
    internal class ProtobufHelper
    {
        private static string _key;

        public static string Key
        {
            get
            {
                // The key is generated on first access and reused for the rest of the process.
                if (_key == null)
                    _key = GenerateKey(1258, 14);
                return _key;
            }
        }

        public static string GenerateKey(int seed,int size)
        {
            // 使用相同的种子确保生成确定性的结果
            System.Random random = new System.Random(seed);
            // 创建一个字符数组用于存储生成的密钥字符
            char[] keyChars = new char[size];
            // For a given runtime, a fixed seed repeats the same sequence, so seed and size decide
            // the characters. Each value from 0 to 35 maps to '0'–'9' (value + 48) or to 'A'–'Z'
            // (value + 55).
            for (int i = 0; i < size; i++)
            {
                // 生成一个随机整数，范围在0到35之间
                int value = random.Next(0, 36);
                // 如果随机整数小于10，则生成一个数字字符
                if (value < 10)
                    keyChars[i] = (char)(value + 48); 
                else
                    keyChars[i] = (char)(value + 65 - 10); 
            }
            // 将字符数组转换为字符串并返回生成的密钥
            return new string(keyChars);
        }
    }
    static int XoI = 78;

    public static byte[] ToByteArray<T>(T instance, bool encrypt = false) where T : IMessage
    {
        if (!encrypt) return instance.ToByteArray();

        return En.EncryptBySingleXoI(XoI, instance.ToByteArray());
    }

    public static T ToMessage<T>(byte[] bytes, bool decrypt = false) where T : IMessage, new()
    {
        // Reading uses the same call and XoI value as writing, so bytes written with encrypt set
        // must be read with decrypt set.
        bytes = decrypt ? En.EncryptBySingleXoI(XoI, bytes) : bytes;
        var data = new T();
        // MergeFrom parses into a fresh instance, so the result holds only what the bytes contain,
        // with defaults for every other field.
        data.MergeFrom(bytes);
        return data;
    }

    public static void WriteToFile<T>(string fileName, T data) where T : IMessage
    {
        // File.Create replaces any existing file, and with null data the result is an empty file.
        using (var stream = File.Create(fileName))
        {
            if (data != null)
                data.WriteTo(stream);
        }
    }
}
