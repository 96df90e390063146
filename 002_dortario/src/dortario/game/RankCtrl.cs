/*
 * Fetches leaderboard data through the web request layer and caches each returned entry by its
 * rank id, so GetRankInfoByRankIdEnum can read it later without a new request. Both fetch methods
 * store the server's group id and replace any cached entry that has the same rank id. A failed
 * request leaves the cache and the group id untouched. The single-rank requests reuse two
 * one-element arrays that persist between calls.
 */
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
using ET;

namespace Dortario.Game
{
    public class RankCtrl : BaseCtrl
    {
        private Dictionary<RankIdEnum,RankInfoData> _allRankInfoMap=new Dictionary<RankIdEnum, RankInfoData>();
        
        /// <summary>
        /// GetAllRankInfo requests rank id 1 only, paired with group 0 from the zero-filled array
        /// below.
        /// </summary>
        int[] allRankIdEnums = {1};

        int[] allRankGroups = new int[1];
        
        /// <summary>
        /// Group id taken from the most recent successful response of either fetch method.
        /// </summary>
        public int ServerRankGroupId;

        public async ETTask<bool> GetAllRankInfo()
        {
            (bool success, GetRankInfoRes res, WebErrorInfo error) = await GameEntity.WebRequest.RequestCommonRankInfo(allRankIdEnums, allRankGroups);

            if (success)
            {
                ServerRankGroupId = res.GroupId;
                // Null or empty data still counts as success; in that case only the group id
                // changes.
                if (res.Data!=null&&res.Data.Count>0)
                {
                    for (int i = 0; i < res.Data.Count; i++)
                    {
                        // Entries with a rank id already cached replace the old ones, and entries
                        // absent from this response stay cached.
                        _allRankInfoMap[(RankIdEnum) res.Data[i].RankId] = res.Data[i];
                    }
                }
            }
            return success;
        }
        
        private int[] _tempRankIdEnums = {1};

        private int[] m_groupIds = new int[1];
        public async ETTask<bool> RequestInitRank(RankIdEnum rankId)
        {
            _tempRankIdEnums[0] = (int) rankId;
            return await GameEntity.WebRequest.RequestInitRank(_tempRankIdEnums);
        }

        public async ETTask<bool> RequestGetRankDataByRankIdEnum(RankIdEnum rankId, int groupId = 0)
        {
            _tempRankIdEnums[0] = (int) rankId;
            // groupId defaults to 0, which is the same group GetAllRankInfo sends.
            m_groupIds[0] = groupId;
            (bool success, GetRankInfoRes res, WebErrorInfo error) = await GameEntity.WebRequest.RequestCommonRankInfo(_tempRankIdEnums, m_groupIds);
            
            if (success)
            {
                ServerRankGroupId = res.GroupId;
                if (res.Data!=null&&res.Data.Count>0)
                {
                    for (int i = 0; i < res.Data.Count; i++)
                    {
                        _allRankInfoMap[(RankIdEnum) res.Data[i].RankId] = res.Data[i];
                    }
                }
            }
            return success;
        }

        public RankInfoData GetRankInfoByRankIdEnum(RankIdEnum rankId)
        {
            if (_allRankInfoMap.TryGetValue(rankId, out var data))
            {
                return data;
            }
            // Null until a successful fetch has returned data for this rank id.
            return null;
        }
    }
}
