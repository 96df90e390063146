/*
 * Loads a TextAsset at the given path, returns its bytes decoded as UTF-8, and returns an empty
 * string when the load yields null.
 */
using UnityEngine;
using Dortario.Framework;

public class BytesHelper
{
    public static string ReadFile(string path)
    {
        var textTemp = GameEntity.LoaderCtrl.LoadWithHandler<TextAsset>(path, out var handler);
        if (textTemp != null)
        {
            byte[] fileBytes = textTemp.bytes;
            Debug.Log($"文件读取成功，长度: {fileBytes.Length}");
            // Runs only after the bytes are read, and the failure branch releases the handler too.
            handler.Release();
            return System.Text.Encoding.UTF8.GetString(fileBytes);
        }
        else
        {
            Debug.LogError($"文件读取失败: {path}");
            handler.Release();
            return string.Empty;
        }
    }
}
