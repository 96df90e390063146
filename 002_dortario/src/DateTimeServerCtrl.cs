using ET;
using Dortario.PB;
using System;
using UnityEngine;
#if ENABLE_URP
using UnityEngine.Rendering.Universal;
#endif
using UnityEngine.UI;
using Dortario.Framework;

public class DateTimeServerCtrl : BaseCtrl
{
    #region Field
    /// <summary>时间是否从服务器同步完成</summary>
    private bool m_isServerTimeLoad = false;
    /// <summary>是否忽略服务器时间</summary>
    private bool m_isIgnoreServerTime = false;
    /// <summary>服务器时间</summary>
    private DateTime m_serverTime = new DateTime();
    /// <summary>忽略服务器时间的开始时间</summary>
    private DateTime m_phoneStartTime = new DateTime();
    /// <summary>是否忽略服务器时间(存储用)</summary>
    public const string KEY_IGNORE_SERVER_TIME = "IgnoreServerTime";

    /// <summary> tick 更新时间 </summary>
    private const string TK_UPDATE = "DateTimeServer";
    /// <summary> 累计时间 </summary>
    private float tick = 0;

    private int tickMax = 1;

    #endregion

    #region Propert

    public long TimeStamp
    {
        get
        {
            return (long)Dortario.Framework.TimeUtils.GetLongTimeStamp(Now);
        }
    }
    #endregion

    #region Method

    public override void InitCtrl()
    {
        m_isIgnoreServerTime = PlayerPrefs.GetInt(KEY_IGNORE_SERVER_TIME, 0) == 1 ? true : false;
    }

    private void Update()
    {
        tick += UnityEngine.Time.unscaledDeltaTime;
        if (tick > tickMax)
        {
            var loopTimes = (int)(tick / tickMax);
            var useTime = tickMax * loopTimes;
            tick -= useTime;

            if (GetServerRemainSecondsInToday() % 86400 == 0)
            {
                UpdateAsync().Coroutine();
            }
        }
    }

    async ETTask UpdateAsync()
    {
        await new WaitForSeconds(1);
        GameEntity.EventCtrl.TriggerEvent("DateTimeServer_Day_Change");
        var date = Now;
        if (date.ToUniversalTime().DayOfWeek == DayOfWeek.Monday)
        {
            GameEntity.EventCtrl.TriggerEvent("DateTimeServer_Week_Change");
        }
    }

    /// <summary>
    /// 更新时间
    /// </summary>
    /// <param name="timeStamp">时间戳</param>
    public void UpdateServerTime(long timeStamp)
    {
        if (timeStamp > 0)
        {
            m_isServerTimeLoad = true;
            m_serverTime = Dortario.Framework.TimeUtils.FromLongTimeStamp(timeStamp);
            m_phoneStartTime = GameEntity.DateTime.Now;
            Debug.Log("服务器时间更新成功:" + Now.ToString());
        }
    }
    /// <summary>
    /// 当前时间
    /// </summary>
    public DateTime Now
    {
        get
        {
            if (m_isIgnoreServerTime)
            {
                return GameEntity.DateTime.Now;
            }
            else
            {
                if (m_isServerTimeLoad)
                {
                    return GetServerTimeNow();
                }
                else
                {
                    Debug.Log("服务器时间还未同步");
                    return GameEntity.DateTime.Now;
                }
            }
        }
    }
    /// <summary>
    /// 当前服务器时间
    /// </summary>
    private DateTime GetServerTimeNow()
    {
        var totalSeconds = (GameEntity.DateTime.Now - m_phoneStartTime).TotalSeconds;
        return m_serverTime.AddSeconds(totalSeconds);
    }
    /// <summary>
    /// 设置是否忽略服务器时间
    /// </summary>
    public void SetIgnoreServerTime(bool _ignore)
    {
        m_isIgnoreServerTime = _ignore;
        PlayerPrefs.SetInt(KEY_IGNORE_SERVER_TIME, m_isIgnoreServerTime ? 1 : 0);
        Debug.Log(m_isIgnoreServerTime ? "使用本地时间" : "使用服务器时间");
    }
    /// <summary>
    /// 获得格式化后的倒计时时间
    /// </summary>
    /// <param name="targetTimestamp">目标时间</param>
    /// <param name="lang">格式语言</param>
    /// <returns></returns>
    public string GetRemainingTimeString(long targetTimestamp, Language lang = Language.Default)
    {
        var remainderTimeSpan = targetTimestamp - TimeStamp;
        var remainingTime = TimeFormatUtils.ToString(remainderTimeSpan, TimeUnit.Second, lang);
        return remainingTime;
    }
    /// <summary>
    /// 获取距离本地跨天的剩余秒数。
    /// </summary>
    public double GetLocalRemainSecondsInToday()
    {
        var nowTime = Now;
        var nextDate = nowTime.AddDays(1).Date;
        var remainTime = nextDate - nowTime;
        return remainTime.TotalSeconds;
    }
    /// <summary>
    /// 获取服务器距离跨天的剩余秒数。
    /// </summary>
    public double GetServerRemainSecondsInToday()
    {
        if (!m_isServerTimeLoad)
        {
            return GetLocalRemainSecondsInToday();
        }
        var nowTimestamp = TimeStamp;
        var remainTimestamp = 86400 - (nowTimestamp % 86400);
        return remainTimestamp;
    }
    /// <summary>
    /// 获取服务器距离跨周的剩余秒数。
    /// </summary>
    public double GetServerRemainSecondsInWeek()
    {
        var nowDate = Now.ToUniversalTime();
        var nextWeekStart = nowDate.GetWeekStartDate(DayOfWeek.Monday).AddDays(7);
        var remainTime = nextWeekStart - nowDate;
        return remainTime.TotalSeconds;
    }
    #endregion
}
