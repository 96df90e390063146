/*
 * Holds the game's save data objects, one per registered data type, and moves them to and from
 * storage through an IDataSaveAdapter. SetAdapter must run before SetSaveDataTypes, because the
 * latter filters the types, loads every one through the adapter at once, and only then sets
 * IsInit. The loaded or newly created objects sit in dataList in registration order. GetData hands
 * out these same objects, and SaveAllDatas writes them back and lets the adapter flush.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Dortario.Framework;


using UnityEngine;

namespace Dortario.Framework
{
    public class DataSaveCtrl : BaseCtrl
    {
        public bool IsInit
        {
            get;
            private set;
        }

        private IDataSaveAdapter dataSaveAdapter;

        public void SetAdapter(IDataSaveAdapter saveAdapter)
        {
            dataSaveAdapter = saveAdapter;
        }

        public void SetSaveDataTypes(Type[] dataTypes)
        {
            InitDataTypeList(dataTypes);
            LoadAllDatas();
            IsInit = true;

            if (BaseEntity.TestCtrl.IsTest)
            {
                DataSaveTestHelper.SaveDataKeysInEditor(dataList);
            }
        }

        /// <summary>
        /// Returns the first entry in dataList that is a T. If a base type and a subclass are both
        /// registered, whichever comes earlier in the array given to SetSaveDataTypes wins; when
        /// nothing matches, the method logs and returns null.
        /// </summary>
        public T GetData<T>() where T : IBaseData
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i] is T)
                {
                    return dataList[i] as T;
                }
            }
            
            Debug.LogError("error cannot find data by type:" + typeof(T));
            return null;
        }

        /// <summary>
        /// 检查存档类型，缓存
        /// </summary>
        /// <param name="dataTypes"></param>
        private void InitDataTypeList(Type[] dataTypes)
        {
            // Types not deriving from IBaseData are logged and skipped. A type given twice is kept
            // twice, which yields two loaded objects, and GetData finds the first.
            for (int i = 0; i < dataTypes.Length; i++)
            {
                if (typeof(IBaseData).IsAssignableFrom(dataTypes[i]))
                {
                    dataTypeList.Add(dataTypes[i]);
                }
                else
                {
                    Debug.LogError("Error dataType:" + dataTypes[i].FullName);
                }
            }
        }
      
        public List<IBaseData> GetAllDatas()
        {
            return dataList;
        }

        public void SaveAllDatas()
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                SaveData(dataList[i]);
            }
            dataSaveAdapter.OnSaveAllDatas();
        }

        private void LoadAllDatas()
        {
            dataList.Clear();
            for (int i = 0; i < dataTypeList.Count; i++)
            {
                IBaseData data = LoadData(dataTypeList[i]);
                dataList.Add(data);
            }
        }

        private void SaveData(IBaseData data)
        {
            if (data == null)
            {
                Debug.LogError("Cannot save data is null!");
                return;
            }
            data.OnSerialize();
            if (!dataSaveAdapter.SaveData(data))
            {
                Debug.LogError("SaveData:" + data.GetSaveKey() + " fail!");
            }
        }

        private IBaseData LoadData(Type dataType)
        {
            // Looks the record up under the type's short Name, but PlayerPrefsDataSaveAdapter
            // saves under GetSaveKey(), so a record is found again only when GetSaveKey returns
            // that same Name.
            var result = dataSaveAdapter.TryGetData(dataType.Name, dataType);

            if (result.Item1)
            {
                Debug.Log($"恢复存档:{result.Item2}");
                return result.Item2;
            }

            Debug.Log("创建存档");
            //恢复失败
            IBaseData obj = Activator.CreateInstance(dataType) as IBaseData;
            obj.OnCreate();
            return obj;
        }

        List<Type> dataTypeList = new List<Type>();
        List<IBaseData> dataList = new List<IBaseData>();
    }
}
