/*
 * Lets the editor export and import the whole save as one text made of records: a key, the
 * separator |*|, the data text, and |*| again. While the game runs with DataSaveCtrl initialised,
 * the data is serialized live from GetAllDatas. Otherwise the raw PlayerPrefs strings are read
 * under the keys that SaveDataKeysInEditor remembered on an earlier run. UseArchiveDataString
 * writes such a text back into PlayerPrefs, and SaveArchive writes it to a file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 运行时存档管理和直接用编辑器Playerprefs的存档
    /// </summary>
    public static class DataSaveTestHelper
    {
        /// <summary>
        /// 编辑器测试时记住此时的数据类别，防止运行游戏开启运行时测试不方便
        /// </summary>
        private const string EDITOR_DATA_TYPE_KEY = "EDITOR_DATA_TYPE_KEY";

        /// <summary>
        /// Json数据!!key(typename)+data!!key(typename)+data...
        /// </summary>
        private const string DataSeparator = "|*|";
        private const string TypeNameSeparator = "|S|";
        /// <summary>
        /// 运行游戏第一次时调用
        /// </summary>
        /// <param name="dataList"></param>
        public static void SaveDataKeysInEditor(List<IBaseData> dataList)
        {
            //只需要编辑器模式下记住存档的某个数据类型
            var key = new System.Text.StringBuilder();

            foreach (var data in dataList)
            {
                // For keys Player and Bag this builds "Player|S|Bag|S|". The trailing separator
                // leaves an empty piece, which the RemoveEmptyEntries split in
                // GetArchiveDataString drops.
                key.Append(data.GetSaveKey());
                key.Append(TypeNameSeparator);
            }
            PlayerPrefs.SetString(EDITOR_DATA_TYPE_KEY, key.ToString());
        }

        /// <summary>
        /// 获取运行时的数据，至少运行一次游戏
        /// </summary>
        /// <returns></returns>
        public static string GetArchiveDataString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (Application.isPlaying && BaseEntity.DataSaveCtrl.IsInit)
            {
                var list = BaseEntity.DataSaveCtrl.GetAllDatas();
                foreach (var data in list)
                {
                    sb.Append(data.GetSaveKey());
                    sb.Append(DataSeparator);
                    sb.Append(FullSerializerAPI.Serialize(data.GetType(), data, false, false));
                    sb.Append(DataSeparator);
                }
            }
            else
            {
                // Without a remembered key list there is nothing to read, so an empty string is
                // returned.
                var editorDataTypes = PlayerPrefs.GetString(EDITOR_DATA_TYPE_KEY, "");
                if (string.IsNullOrEmpty(editorDataTypes))
                {
                    Debug.LogError("存档未初始化过，至少运行一次游戏！");
                    return "";
                }
                var list = new List<string>(editorDataTypes.Split(new string[] { TypeNameSeparator }, StringSplitOptions.RemoveEmptyEntries));
                foreach (var dataname in list)
                {
                    sb.Append(dataname);
                    sb.Append(DataSeparator);
                    sb.Append(PlayerPrefs.GetString(dataname, ""));
                    sb.Append(DataSeparator);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 外部用json改变存档
        /// </summary>
        /// <param name="json"></param>
        public static void UseArchiveDataString(string json)
        {
            var separator = new string[] { DataSeparator };
            var keyvalue = json.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            // Entries pair up as key then value, so five pieces give two pairs and the last piece
            // is ignored. Because empty pieces are removed, an empty stored value makes the next
            // key be read as the value: "A|*||*|B|*|x|*|" sets A to "B".
            for (int i = 0; i < keyvalue.Length / 2; i++)
            {
                PlayerPrefs.SetString(keyvalue[i * 2], keyvalue[i * 2 + 1]);
            }
        }

        /// <summary>
        /// 检查json格式是否正确
        /// </summary>
        /// <returns></returns>
        public static bool CheckJsonFormat(string json)
        {
            var separator = new string[] { DataSeparator };

            try
            {
                var keyvalue = json.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                // An odd count is only logged. The method returns false only when Split throws, as
                // it does for a null string.
                if (keyvalue.Length % 2 == 1)
                {
                    Debug.LogError("存档数据有问题，Key和value数量对不上");
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            return true;
        }

        public static bool SaveArchive(string path)
        {
            // When no data is available this is "", which passes the check, so an empty file is
            // written.
            var str = GetArchiveDataString();
            if (!CheckJsonFormat(str))
            {
                return false;
            }
            FileUtils.WriteString(path , str);
            return true;
        }
    }
}
