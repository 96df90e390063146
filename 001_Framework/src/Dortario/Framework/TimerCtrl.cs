/*
 * Runs pooled timers in a linked list, ticking each one in either the Update or the LateUpdate
 * pass. A timer fires when its accumulated time reaches its interval. Removal only flags a timer
 * complete; the flagged timers are unlinked and returned to the pool after each pass, so callbacks
 * can remove timers while the list is being walked. It also relays application pause and resume as
 * events, and exposes coroutine helpers and next-frame actions on this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class TimerCtrl : BaseCtrl
    {
        //存储这个管理器中的所有计时器
        public GameFrameworkLinkedList<TimerEvent> m_timers = new GameFrameworkLinkedList<TimerEvent>();

        //设置一个计时器池，提升性能
        public MiniObjectPool<TimerEvent> m_timerPool = new MiniObjectPool<TimerEvent>(5);

        //设置计时器的标记ID，方便存储
        private int TimerID = 0;
        #region UpdateEnum

        private void Update()
        {
            UpdateByType(TimerUpdateType.Update);
        }

        private void LateUpdate()
        {
            UpdateByType(TimerUpdateType.LateUpdate);
        }

        /// <summary>
        /// Timers of the other update type are skipped here. A timer fires at most once per pass,
        /// even when one frame's delta spans several intervals.
        /// </summary>
        private void UpdateByType(TimerUpdateType type)
        {
            //从前往后循环

            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                if (t.m_updateType != type)
                    continue;
                // Completed timers stay in the list until released and must not tick again.
                if (t.m_isComplete == false)
                {
                    t.UpdateTimer();
                    // Example: interval 1, time 0.98 plus a 0.05 delta gives 1.03, so the timer
                    // fires and CompleteTimer carries 0.03 into the next interval.
                    if (t.m_currentTime >= t.m_interval)
                    {
                        t.CompleteTimer();
                    }
                }
            }

            // Release runs after the loop, so nodes are never unlinked while they are being
            // walked. Both passes release completed timers of either update type.
            ReleaseCompleteTimer();
        }

        #endregion

        #region 创建计时器

        /// <summary>
        /// 判断是否存在计时器
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ExistTimer(string key)
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                // Timers flagged complete but not yet released count as absent.
                if (t.m_key == key && t.m_isComplete == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取此计时器，但是不建议存储这个计时器，这样的话会导致计时器无法通过TimerEvent.Release进行销毁
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TimerEvent GetTimer(string key)
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                // Unlike ExistTimer, this can return a completed timer that is awaiting release.
                // AddTimer does not reject duplicate keys, so only the first match is found.
                if (t.m_key == key)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// 延迟t秒处理callback
        /// </summary>
        /// <param name="interval">延迟时间，单位秒</param>
        /// <param name="callBack">要延迟处理的动作</param>
        /// <param name="destroyOnSceneChange">切换场景时，是否自动移除计时器</param>
        /// <returns></returns>
        public TimerEvent Delay(float interval, TimerCallBack callBack, bool destroyOnSceneChange = true)
        {
            // The pre-increment makes the keys Delay1, Delay2 and so on. A repeatCount of 0 means
            // a single firing, because CompleteTimer leaves m_currentRepeat at 0, which equals 0.
            return AddTimer("Delay" + ++TimerID, interval, 0, callBack,destroyOnSceneChange:destroyOnSceneChange);
        }

        /// <summary>
        /// 添加一个使callback在Update里循环的计时
        /// </summary>
        /// <param name="key"></param>
        /// <param name="callBack"></param>
        /// <param name="destroyOnSceneChange"></param>
        /// <returns></returns>
        public TimerEvent AddUpdate(string key,TimerCallBack callBack, bool destroyOnSceneChange = true)
        {
            // With interval 0 the time check passes on every pass, so the callback runs each
            // frame. repeatCount -1 is never counted toward, so the timer runs until it is
            // removed.
            return AddTimer(key, 0, -1, callBack,updateType:TimerUpdateType.Update,destroyOnSceneChange:destroyOnSceneChange);
        }

        /// <summary>
        /// 添加一个使callback在LateUpdate里循环的计时
        /// </summary>
        /// <param name="key"></param>
        /// <param name="callBack"></param>
        /// <param name="destroyOnSceneChange"></param>
        /// <returns></returns>
        public TimerEvent AddLateUpdate(string key,TimerCallBack callBack, bool destroyOnSceneChange = true)
        {
            return AddTimer(key, 0, -1, callBack,updateType:TimerUpdateType.LateUpdate,destroyOnSceneChange:destroyOnSceneChange);
        }

        /// <summary>
        /// 添加计时器
        /// </summary>
        /// <param name="key">计时器名称（方便以名称赋值）</param>
        /// <param name="interval">计时间隔</param>
        /// <param name="repeatCount">重复次数</param>
        /// <param name="callBack">计时回调函数</param>
        /// <param name="timeRateType">计时器绑定的TimeRateType类型，可使用BaseTimeRateType.</param>
        /// <param name="firstInterval">第一次任务执行的间隔时间</param>
        /// <param name="updateType">计时方式，Update or LateUpdate</param>
        /// <param name="destroyOnSceneChange">切换场景时，是否自动移除计时器</param>
        /// <returns></returns>
        public TimerEvent AddTimer(string key, float interval, int repeatCount, TimerCallBack callBack,
            string timeRateType = BaseTimeRateType.Default, float firstInterval = -1,
            TimerUpdateType updateType = TimerUpdateType.Update,bool destroyOnSceneChange = true)
        {
            // A pooled instance may be a previously released timer, so each state field is
            // reassigned below.
            TimerEvent newTimer = m_timerPool.Get();
            // A null key becomes the hash-code string, so key comparisons elsewhere never call
            // Equals on null.
            newTimer.m_key = key ?? newTimer.GetHashCode().ToString();
            // Pre-fills elapsed time to shorten the first wait. Example: interval 5 and
            // firstInterval 1 start at 4, so the first fire comes after 1 s. A firstInterval
            // larger than interval clamps to 0, which gives a full first wait.
            newTimer.m_currentTime = firstInterval >= 0 ? Mathf.Max(0, interval - firstInterval) : 0;
            newTimer.m_interval = interval;
            newTimer.m_repeatCount = repeatCount;
            newTimer.m_currentRepeat = 0;
            newTimer.timeRateType = timeRateType;
            newTimer.m_updateType = updateType;
            newTimer.m_callBack = callBack;
            // Any previous owner binding is cleared; call AttachToGameObject on the returned timer
            // to bind a new one.
            newTimer.m_hasAutoDestroyOwner = false;
            newTimer.m_autoDestroyOwner = null;
            newTimer.m_isComplete = false;
            newTimer.m_destroyOnSceneChange = destroyOnSceneChange;
            m_timers.Add(newTimer);
            return newTimer;
        }

        #endregion

        /// <summary>
        /// 结束并回收已完成的计时器
        /// </summary>
        private void ReleaseCompleteTimer()
        {
            //从前往后遍历
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null;)
            {
                // Next is cached first because releasing unlinks the current node.
                var cacheNext = temp.Next;
                TimerEvent t = temp.Value;
                if (t.m_isComplete)
                {
                    ReleaseTimer(t);
                }
                temp = cacheNext;
            }
        }

        private void ReleaseTimer(TimerEvent timer)
        {
            // Resets time, repeat count and owner before pooling, so a stale owner is not kept
            // alive in the pool.
            timer.ResetTimer();
            m_timers.Remove(timer);
            m_timerPool.Release(timer);
        }

        /// <summary>
        /// 移除一个计时器
        /// </summary>
        /// <param name="timer"></param>
        /// <param name="isCallOnRemove"></param>
        public void RemoveTimer(TimerEvent timer, bool isCallOnRemove = false)
        {
            // A timer that has already been released to the pool is no longer in the list; it is
            // only logged.
            if (m_timers.Contains(timer))
            {
                if (isCallOnRemove)
                {
                    // The callback runs one last time before the flag is set, still subject to
                    // CallBackTimer's owner check.
                    timer.CallBackTimer();
                }

                // This only flags the timer. ExistTimer returns false at once, but the node stays
                // in the list until the next release.
                timer.m_isComplete = true;
            }
            else
                Debug.LogError("Dont exist timer:" + timer.m_key);
        }

        /// <summary>
        /// 通过key来移除一个计时器
        /// </summary>
        /// <param name="key"></param>
        /// <param name="isCallBack"></param>
        public void RemoveTimerByKey(string key, bool isCallBack = false)
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                // Every timer with this key is flagged, not just the first.
                if (t.m_key.Equals(key))
                {
                    RemoveTimer(t, isCallBack);
                }
            }
        }

        /// <summary>
        /// 移除所有的计时器
        /// </summary>
        public void RemoveAllTimer()
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                // Uses the default isCallOnRemove false, so no callbacks run.
                RemoveTimer(temp.Value);
            }

            // Releases right away instead of waiting for the next frame's pass.
            ReleaseCompleteTimer();
        }

        /// <summary>
        /// 重置一个计时器
        /// </summary>
        /// <param name="timer"></param>
        public void ResetTimer(TimerEvent timer)
        {
            if (m_timers.Contains(timer))
            {
                // Clears elapsed time, repeat count and owner binding but leaves m_isComplete
                // unchanged, so a completed timer is still released.
                timer.ResetTimer();
            }
            else
                Debug.LogError("Dont exist timer:" + timer);
        }

        /// <summary>
        /// 通过key来重置一个计时器
        /// </summary>
        /// <param name="key"></param>
        public void ResetTimer(string key)
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                if (t.m_key.Equals(key))
                {
                    // Resets every timer that shares the key.
                    ResetTimer(t);
                }
            }
        }

        #region 全局监听

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                // Pausing and quitting both raise the same pause event; only unpausing raises the
                // resume event.
                RunQuitEvents();
            }
            else
            {
                RunResumeEvents();
            }
        }

        private void OnApplicationQuit()
        {
            RunQuitEvents();
        }

        private void RunQuitEvents()
        {
            BaseEntity.EventCtrl.TriggerEvent("Event_Pause_Application");
        }

        private void RunResumeEvents()
        {
            BaseEntity.EventCtrl.TriggerEvent("Event_Resume_Application");
        }

        #endregion
        
        #region 协程

        public void DoStartCoroutine(IEnumerator routine)
        {
            StartCoroutine(routine);
        }

        public void DoStopCoroutine(IEnumerator routine)
        {
            // StopCoroutine needs the same IEnumerator instance that was passed to
            // DoStartCoroutine.
            StopCoroutine(routine);
        }

        #endregion

        #region 帧任务
        public void NextFrame(Action action)
        {
            StartCoroutine(NextFrameCoroutine(action));
        }

        IEnumerator NextFrameCoroutine(Action action)
        {
            // Yielding null resumes the coroutine on the next frame, so the action runs one frame
            // later.
            yield return null;
            // A null action is tolerated and does nothing.
            action?.Invoke();
        }
        #endregion
        
        #region 加载场景时，自动移除计时器
        //当加载场景时，自动移除计时器
        public void AutoClearOnLoadScene()
        {
            for (LinkedListNode<TimerEvent> temp = m_timers.First; temp != null; temp = temp.Next)
            {
                TimerEvent t = temp.Value;
                if (t.m_destroyOnSceneChange == true)
                {
                    // Timers created with destroyOnSceneChange false survive. Flagged timers are
                    // released on the next update pass.
                    RemoveTimer(t);
                }
            }
        }
        #endregion
    }
}
