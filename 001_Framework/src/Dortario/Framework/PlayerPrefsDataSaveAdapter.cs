/*
 * Stores each data object as a FullSerializerAPI string in PlayerPrefs under its GetSaveKey and
 * reads it back into the requested type. PlayerPrefs.Save in OnSaveAllDatas writes the values to
 * disk.
 */
using System;
using Dortario.Framework;

using UnityEngine;

namespace Dortario.Framework
{
    public class PlayerPrefsDataSaveAdapter : IDataSaveAdapter
    {
        public bool IsExistData(string dataKey)
        {
            // A key that holds an empty string counts as absent.
            if (string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString(dataKey, "")))
            {
                return false;
            }
            return true;
        }

        public bool SaveData(IBaseData data)
        {
            try
            {
                string str = FullSerializerAPI.Serialize(data.GetType(), data, false, false);
                PlayerPrefs.SetString(data.GetSaveKey(), str);
            }catch(Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            return true;
        }

        public (bool, IBaseData) TryGetData(string dataKey, Type dataType)
        {
            var str = UnityEngine.PlayerPrefs.GetString(dataKey, "");

            // A missing or empty string, a null or non-IBaseData result, or a thrown exception all
            // give (false, null), which makes DataSaveCtrl create new data.
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    IBaseData result = FullSerializerAPI.Deserialize(dataType, str, false) as IBaseData;
                    if (result != null)
                    {
                        return (true, result);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }

            return (false, null);
        }

        public void OnSaveAllDatas()
        {
            PlayerPrefs.Save();
        }

    }
}
