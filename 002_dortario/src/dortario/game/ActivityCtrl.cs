/*
 * Caches the time window of each activity fetched from the server, and answers whether an activity
 * is open, ended, over, in cooldown or about to start by comparing the server timestamp with
 * fields of the cached record. GetAllActivityInfo must succeed before ActivityIsOpen can return
 * true. It also syncs server time and runs the callbacks registered for each returned activity.
 * End callbacks are scheduled as one-shot timers keyed by activity id, and a list blocks the same
 * id from being scheduled twice.
 */
using ET;
using Google.Protobuf;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Game
{
    public class ActivityCtrl : BaseCtrl
    {
        /// <summary>
        /// Each fetch overwrites the entry for every returned id. Ids missing from a later response
        /// keep their old record.
        /// </summary>
        private Dictionary<ActivityIdEnum, PB.ActivityCommonTimeInfo> _allActivittInfoMap = new Dictionary<ActivityIdEnum, PB.ActivityCommonTimeInfo>()
        {
           
        };
        /// <summary>
        /// Ids with a pending end timer. An id leaves the list only through
        /// RemoveActivityEndCallback, so until then a repeat AddActivityEndCallback for that id is
        /// ignored.
        /// </summary>
        private List<ActivityIdEnum> _activityEndNeedDoSthIdList = new List<ActivityIdEnum>();

        public bool IsActivityInfoGetSuccess { get; private set; } = false;


        private const string TK_ActivityEndCallback = "TK_ActivityEndCallback_{0}";


        Dictionary<ActivityIdEnum, Action> m_acitvityInfoAcitonDic = new Dictionary<ActivityIdEnum, Action>();


        #region 外部接口 获取活动信息

        /// <summary>
        /// Registered callbacks are not removed after they run, so they fire on every successful
        /// fetch that includes their activity. The success flag is set even when the response has
        /// no records, and a failed request leaves it unchanged.
        /// </summary>
        public async ETTask<bool> GetAllActivityInfo()
        {
            (bool, PB.AllActivityTimeResp, WebErrorInfo) tuple = await GameEntity.WebRequest.RequestActivityInfos();

            

            var flag = tuple.Item1;
            var allActivityInfoResp = tuple.Item2;

            if (flag)
            {
                if (allActivityInfoResp.Datas !=null && allActivityInfoResp.Datas.Count >0)
                {
                    // Server time is taken from the first record only, before any record is stored
                    // or any callback runs, so callbacks see the updated time.
                    GameEntity.DateTimeServer.UpdateServerTime(allActivityInfoResp.Datas[0].ServerTime);
                    for (int i = 0; i < allActivityInfoResp.Datas.Count; i++)
                    {
                        ActivityIdEnum activityIdEnum = (ActivityIdEnum)allActivityInfoResp.Datas[i].ActivityId;
                        var info =  allActivityInfoResp.Datas[i];

                        _allActivittInfoMap[activityIdEnum] = info;

                        m_acitvityInfoAcitonDic.TryGetValue(activityIdEnum, out var actionBytime);
                        if (actionBytime!=null)
                        {
                            actionBytime();
                        }
                        Debug.Log($"{activityIdEnum} 赛季ID:{info.SeasonId} 赛季结束时间：{info.ShowEndAt} 请求下赛季活动时间：{info.CdEndAt}");
                    }
                }

                IsActivityInfoGetSuccess = true;
            }

            return flag;
        }

        public void RegisterCallbackAfterGetActivityInfo(ActivityIdEnum activityIdEnum,Action action)
        {
            // Several handlers for one activity are combined into a single multicast delegate.
            if (m_acitvityInfoAcitonDic.TryGetValue(activityIdEnum,out var actionSelf))
            {
                actionSelf += action;
                m_acitvityInfoAcitonDic[activityIdEnum] = actionSelf;


            }
            else
            {
                m_acitvityInfoAcitonDic.Add(activityIdEnum,action);
            }
        }
        public void UnregisterCallbackAfterGetActivityInfo(ActivityIdEnum activityIdEnum, Action action)
        {
            if (m_acitvityInfoAcitonDic.ContainsKey(activityIdEnum))
            {
                // After a handler is removed, an empty delegate becomes null and its key is
                // dropped, so the fetch loop finds no entry for it.
                m_acitvityInfoAcitonDic[activityIdEnum] -= action;

                if (m_acitvityInfoAcitonDic[activityIdEnum] == null)
                {
                    m_acitvityInfoAcitonDic.Remove(activityIdEnum);
                }
            }
        }



        public void AddActivityEndCallback(ActivityIdEnum activityId, TimerCallBack callback)
        {
            if (_activityEndNeedDoSthIdList.Contains(activityId))
            {
                return;
            }

            // -1 means there is no time to wait for, so no timer is added and the id is not
            // recorded, which leaves a later call free to try again.
            long needTimeStampSeconds = RequestNextSeasonNeedTime(activityId);
            if (needTimeStampSeconds != -1)
            {
                string timerKey = string.Format(TK_ActivityEndCallback, activityId);

                GameEntity.TimerCtrl.AddTimer(timerKey, needTimeStampSeconds, 1, callback, "DefaultUnscale");

                _activityEndNeedDoSthIdList.Add(activityId);
            }
        }

        public void RemoveActivityEndCallback(ActivityIdEnum activityId)
        {
            _activityEndNeedDoSthIdList.Remove(activityId);

            string timerKey = string.Format(TK_ActivityEndCallback, activityId);
            GameEntity.TimerCtrl.RemoveTimerByKey(timerKey);
        }


        public bool ActivityIsOpen(ActivityIdEnum activityId)
        {
            if (!IsActivityInfoGetSuccess)
            {
                return false;
            }

            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);

            if (activityCommonTimeInfo == null)
            {
                return false;
            }

            var end = activityCommonTimeInfo.KeepAt;
            var open = activityCommonTimeInfo.StartTime;

            var nowTimeStamp = GameEntity.DateTimeServer.TimeStamp;

            // The open window includes both ends. Example: start 100 and keep 200 give open at 200
            // and closed at 201.
            return open <= nowTimeStamp && !(nowTimeStamp > end);
        }

        public bool ActivityIsEnd(ActivityIdEnum activityId)
        {
            if (!IsActivityInfoGetSuccess)
            {
                // 玩家可能一直处于离线状态or活动服务器请求接口IP变化
                return false;
            }
            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);
            if (activityCommonTimeInfo == null)
            {
                // 没有该活动
                return true;
            }

            // Before any fetch this returns false, and an unknown id returns true. At now ==
            // KeepAt both this method and ActivityIsOpen return true.
            return GameEntity.DateTimeServer.TimeStamp >= activityCommonTimeInfo.KeepAt;
        }

        /// <summary>
        /// Seconds until CdEndAt, or -1 when there is no record, the activity has not started, or
        /// more than 2 seconds have passed since CdEndAt. Example with CdEndAt 500: now 450 gives
        /// 50, now 501 gives 0, and now 503 gives -1.
        /// </summary>
        private long RequestNextSeasonNeedTime(ActivityIdEnum activityId)
        {
            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);

            if (activityCommonTimeInfo == null)
            {
                return -1;
            }

            // 错误逻辑
            if (activityCommonTimeInfo.StartTime > GameEntity.DateTimeServer.TimeStamp)
            {
                return -1;
            }

            // 已过超过2秒
            if (GameEntity.DateTimeServer.TimeStamp > activityCommonTimeInfo.CdEndAt + 2)
            {
                return -1;
            }

            return Math.Max(0, activityCommonTimeInfo.CdEndAt -  GameEntity.DateTimeServer.TimeStamp);
        }


        public long ActivityOpenNeedTime(ActivityIdEnum activityId)
        {
            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);

            if (activityCommonTimeInfo == null)
            {
                return -1;
            }

            // A positive count comes back only inside the preview window ShowAt <= now <
            // StartTime. Outside it the result is -1.
            if (activityCommonTimeInfo.StartTime > GameEntity.DateTimeServer.TimeStamp && activityCommonTimeInfo.ShowAt <= GameEntity.DateTimeServer.TimeStamp)
            {
                return activityCommonTimeInfo.StartTime - GameEntity.DateTimeServer.TimeStamp;
            }
            return -1;
        }


        public bool ActivityHasOver(ActivityIdEnum activityId)
        {
            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);

            if (activityCommonTimeInfo == null)
            {
                return false;
            }

            // Unlike ActivityIsEnd, an unknown id returns false here, and the test uses ShowEndAt
            // rather than KeepAt.
            return GameEntity.DateTimeServer.TimeStamp >= activityCommonTimeInfo.ShowEndAt;
        }

        public bool ActivityInCD(ActivityIdEnum activityId)
        {
            var activityCommonTimeInfo = GetActivityCommonTimeInfoByActivityIdEnum(activityId);

            if (activityCommonTimeInfo == null)
            {
                return false;
            }

            // The cooldown is KeepAt <= now <= CdEndAt, both ends included.
            return GameEntity.DateTimeServer.TimeStamp >= activityCommonTimeInfo.KeepAt && !(GameEntity.DateTimeServer.TimeStamp > activityCommonTimeInfo.CdEndAt);
        }

        public PB.ActivityCommonTimeInfo GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum activityId)
        {
            if (_allActivittInfoMap.TryGetValue(activityId, out var activityCommonTimeInfo))
            {
                return activityCommonTimeInfo;
            }
            return null;
        }


        #endregion
    }
}
