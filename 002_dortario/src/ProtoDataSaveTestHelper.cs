/*
 * Exports and installs save archives for testing: it serializes the live UserData through
 * ProtobufSerializer with encryption flagged on, or copies the save file on disk, and installing
 * an archive overwrites the save path and sets a PlayerPrefs flag.
 */
using System;
using EasyPoolKit;
using Google.Protobuf;
using Dortario.PB;
using UnityEngine;

public static class ProtoDataSaveTestHelper
{
    public const string KEY_USE_LOCAL_DATA = "KEY_USE_LOCAL_DATA";
    private const bool Encrypt = true;

    public static byte[] GetArchiveDataString()
    {
        return ProtobufSerializer.ToByteArray(GameEntity.DataCtrl.UserData, Encrypt);
    } 

    
    public static void UseArchiveData(string archiveFile)
    {
        var fileInfo = new System.IO.FileInfo(archiveFile);
        fileInfo.CopyTo(DataCtrl.GetDataSavePath(),true);
        
        PlayerPrefs.SetInt(KEY_USE_LOCAL_DATA, 1);
    }

    /// <summary>
    /// In play mode it writes the in-memory data; otherwise it copies the existing save file,
    /// returning false only when none exists.
    /// </summary>
    public static bool SaveArchive(string path)
    {
        if (Application.isPlaying)
        {
            var archiveDataString = GetArchiveDataString();
            System.IO.File.WriteAllBytes(path, archiveDataString);
        }
        else
        {
            var dataPath = DataCtrl.GetDataSavePath();
            if (!System.IO.File.Exists(dataPath))
            {
                return false;
            }
            System.IO.File.Copy(dataPath,path,true);
        }

        return true;
    }
}
