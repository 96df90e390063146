/*
 * Keeps numbered test save slots in PlayerPrefs as plain JSON, written and read through
 * FullSerializerAPI with its encryption flags off. The list of slot ids lives under the
 * TEST_ARCHIVE_IDS key. Each slot's name and data string live under TEST_ARCHIVE_DETAIL_ followed
 * by its id. curIDs mirrors the id list in memory and is written back to PlayerPrefs after every
 * add or delete. InitCtrl loads that list; until it runs, curIDs is empty.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 测试的存档系统（因外部有缓存游戏数据，需在游戏测试使用）
    /// </summary>
    public class TestArchiveCtrl : BaseCtrl
    {
        /// <summary>
        /// 存储当前存档们的IDs
        /// </summary>
        [System.Serializable]
        class ArchiveIDs
        {
            public List<int> ids = new List<int>();
        }

        [System.Serializable]
        class ArchiveInfo
        {
            public int id;
            public string name;
            public string file;
        }

        const string TEST_ARCHIVE_IDS = "TEST_ARCHIVE_IDS";
        const string TEST_ARCHIVE_DETAIL_ = "TEST_ARCHIVE_DETAIL_";
        /// <summary>
        /// CanSaveArchive refuses new slots once 20 ids are listed.
        /// </summary>
        const int MAX_ARCHIVE_COUNT = 20;

        private ArchiveIDs curIDs = new ArchiveIDs();

        public override void InitCtrl()
        {
            var idsJson = PlayerPrefs.GetString(TEST_ARCHIVE_IDS, "");
            if (string.IsNullOrEmpty(idsJson))
            {
                curIDs = new ArchiveIDs();
            }
            else
            {
                // The false flag skips decryption, matching the unencrypted text that AddArchive
                // writes.
                curIDs = FullSerializerAPI.Deserialize(typeof(ArchiveIDs), idsJson, false) as ArchiveIDs;
            }
        }


        /// <summary>
        /// 获取现在存在的存档个数
        /// </summary>
        /// <returns></returns>
        public int CurArchiveCount()
        {
            return curIDs.ids.Count;
        }

        /// <summary>
        /// 获取所有存档的ID
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllArchiveIDs()
        {
            // Returns the live list, so a caller's changes alter curIDs and are saved to
            // PlayerPrefs with the next add or delete.
            return curIDs.ids;
        }

        /// <summary>
        /// 创建一个新的存档
        /// </summary>
        /// <param name="archiveName"></param>
        public void AddArchive(string archiveName)
        {
            if (!CanSaveArchive())
            {
                Debug.LogError("无法存档！");
                return;
            }

            var newId = GetNewID();

            //新建存档信息
            var newInfo = new ArchiveInfo();
            newInfo.id = newId;
            newInfo.name = archiveName;
            // Captures the current game data as a string; UseArchive later hands it back to
            // DataSaveTestHelper.
            newInfo.file = DataSaveTestHelper.GetArchiveDataString();

            //JSON序列化存档信息
            var infoJson = FullSerializerAPI.Serialize(typeof(ArchiveInfo), newInfo, false, false);

            //保存新存档的信息
            PlayerPrefs.SetString(TEST_ARCHIVE_DETAIL_ + newId, infoJson);

            //更新存档IDs
            curIDs.ids.Add(newId);
            // The whole id list is saved again: [1,3] plus the new id 4 becomes [1,3,4], and slot
            // 4's details were already written under TEST_ARCHIVE_DETAIL_4.
            var idsJson = FullSerializerAPI.Serialize(typeof(ArchiveIDs), curIDs, false, false);
            PlayerPrefs.SetString(TEST_ARCHIVE_IDS, idsJson);
        }

        /// <summary>
        /// 删除存档
        /// </summary>
        /// <param name="id"></param>
        public void DeleteArchive(int id)
        {
            // An id that is not in the list leaves the list unchanged, yet the list is still
            // rewritten and the detail key deleted.
            curIDs.ids.Remove(id);
            var idsJson = FullSerializerAPI.Serialize(typeof(ArchiveIDs), curIDs, false, false);
            PlayerPrefs.SetString(TEST_ARCHIVE_IDS, idsJson);
            PlayerPrefs.DeleteKey(TEST_ARCHIVE_DETAIL_ + id);
        }

        /// <summary>
        /// 获取存档的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetArchiveJson(int id)
        {
            var info = GetArchiveInfo(id);
            if (info == null)
            { return ""; }

            // Missing slots and null fields both come back as an empty string, which UseArchive
            // treats as bad data.
            return info.file ?? "";
        }

        /// <summary>
        /// 获取存档名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetArchiveName(int id)
        {
            var info = GetArchiveInfo(id);
            if (info == null)
            { return ""; }

            return info.name ?? "";
        }

        /// <summary>
        /// 是否可保存本次存档
        /// </summary>
        /// <returns></returns>
        public bool CanSaveArchive()
        {
            //存档个数已满
            if (CurArchiveCount() >= MAX_ARCHIVE_COUNT)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 使用存档
        /// </summary>
        /// <param name="id"></param>
        public void UseArchive(int id)
        {
            var json = GetArchiveJson(id);
            if (string.IsNullOrEmpty(json))
            {
                Debug.LogError("存档数据异常！！");
                return;
            }

            DataSaveTestHelper.UseArchiveDataString(json);
        }

        ArchiveInfo GetArchiveInfo(int id)
        {
            // An absent key reads as the empty default and yields null.
            var info = PlayerPrefs.GetString(TEST_ARCHIVE_DETAIL_ + id, "");
            if (string.IsNullOrEmpty(info))
            {
                return null;
            }
            else
            {
                return FullSerializerAPI.Deserialize(typeof(ArchiveInfo), info, false) as ArchiveInfo;
            }
        }

        /// <summary>
        /// The next id is one above the largest listed id, not the count: ids 1 and 3 give 4, and
        /// deleting the highest id lets it be reused.
        /// </summary>
        int GetNewID()
        {
            if (curIDs.ids.Count <= 0)
            {
                return 1;
            }

            return curIDs.ids.Max() + 1;
        }
    }
}
