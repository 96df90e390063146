/*
 * Contract for a storage backend: check whether data exists, save it by overwriting, load it by
 * key and type, and receive a save-all callback.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    public interface IDataSaveAdapter
    {
        //数据是否存在
        bool IsExistData(string dataKey);
        //保存数据，若存在则覆盖
        bool SaveData(IBaseData data);
        //获取数据
        (bool bSuccess, IBaseData data) TryGetData(string dataKey,System.Type dataType);

        void OnSaveAllDatas();
    }
}
