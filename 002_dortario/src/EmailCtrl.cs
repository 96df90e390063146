/*
 * Keeps the client's mail list and each mail's state, and turns state changes into reward grants,
 * tracking calls and UI events. Remote mail comes from GameEntity.WebRequest and replaces
 * CachedEmailData as a whole. Purchases from another store channel are then appended as mails
 * built on the client. Per-mail state lives in a string-keyed map owned by
 * GameEntity.DataCtrl.Email, apart from the mail list, so the two are joined by mail Id. Most list
 * operations address mails by their index in CachedEmailData.Data, which SortEmail reorders in
 * place, and changes end by firing Event_OnEmailStateChange for listeners to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class EmailCtrl : BaseCtrl
{
    //======LocalData======

    private readonly string[,] emailIcon = new string[,]
    {
        {"Assets/GameMain/ArmyRes/UISpritesInAtlas/Email/Icon_Email_1.png", "Assets/GameMain/ArmyRes/UISpritesInAtlas/Email/Icon_Email_2.png"},
        {"Assets/GameMain/ArmyRes/UISpritesInAtlas/Email/Icon_Email_2_1.png", "Assets/GameMain/ArmyRes/UISpritesInAtlas/Email/Icon_Email_2_2.png"}
    };

    /// <summary>
    /// Reward totals keyed by reward id, summed across every mail completed since the last
    /// ClearRewardCache or DisplayAllRewardCache, so several claims can be shown in one popup.
    /// Example: completing two mails that give id 2 with 2000 and 500 leaves 2500 under key 2.
    /// </summary>
    private Dictionary<int,double> hasGetRewardCache = new Dictionary<int, double>();
    
    //======Web Data======
    public List<MailData> MailData => CachedEmailData.Data.ToList();
    /// <summary>
    /// Last mail response received; it starts as an empty response so Data can be iterated before
    /// any fetch, and it is replaced as a whole on each successful fetch.
    /// </summary>
    private GetMailDataRes CachedEmailData = new GetMailDataRes();

    /// <summary>
    /// True when the mail system is unlocked and any state entry is neither Complete nor Delete. It
    /// scans the whole state map rather than the current mail list, so entries for mails no longer
    /// in the response still count.
    /// </summary>
    public bool IsNeedShowRed
    {
        get
        {
            if (!IsSystemUnlock)
            {
                return false;
            }
            foreach (var pair in EmailMapData)
            {
                if (pair.Value != EmailStateEnum.Complete && pair.Value != EmailStateEnum.Delete)
                {
                    return true;
                }
            }
            return false;
        }
    }

    private bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Email);

    /// <summary>
    /// State map shared with the data layer; reads through GetEmailStateEnumById add a None entry
    /// for unknown ids, so this map grows as mails are looked at.
    /// </summary>
    private MapField<string, EmailStateEnum> EmailMapData => GameEntity.DataCtrl.Email.EmailStateDic;

    public override void InitCtrl()
    {
        // Starts a fetch without waiting; the list stays empty until the response arrives and
        // fires Event_OnEmailStateChange.
        UpdateEmailData();
    }

    //==========网络请求==========

    public void UpdateEmailData()
    {
        // Mail is not fetched in the T3 region, and the cache is left as it is.
        if (GameEntity.T3Region.IsT3)
        {
            return;
        }
        // Coroutine runs the task fire-and-forget, so the caller returns before the data is
        // refreshed.
        GetRemoteEmailData().Coroutine();        
    }
    
    /// <summary>
    /// 进入邮件界面后调用 拉取服务器信息
    /// </summary>
    /// <returns></returns>
    public async ETTask TryFetchRemoteData()
    {
        if (GameEntity.T3Region.IsT3)
        {
            return;
        }
        // The order matters: the mail fetch replaces CachedEmailData, so the store purchases added
        // by ReqOfficalBuyInfo must come after it or they would be dropped along with the old
        // response.
        await GetRemoteEmailData(true);
        await ReqOfficalBuyInfo();
    }

    private async ETTask GetRemoteEmailData(bool shouldShowLoading = false)
    {
        var clientVersion = GameEntity.NativeCtrl.GetVersionName();
        var language = GameEntity.LanguageCtrl.CurrentLanguage;
        // The request carries the client version and the current language; shouldShowLoading is
        // passed through to the request layer.
        var (success, response, errorInfo) = await GameEntity.WebRequest.RequestEmail(clientVersion, language,shouldShowLoading);
        if (success)
        {
            // A successful call with a null body keeps the previous cache; a failed call also
            // keeps it and only logs.
            if(response != null)
                CachedEmailData = response;
        }
        else Debug.LogError($"GetRemoteEmailData fail:{errorInfo}");

        // Fired on success and on failure alike, so listeners refresh either way.
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnEmailStateChange);
    }

    public List<MailData> GetAllShowEmailData()
    {
        var res = new List<MailData>();
        if (CachedEmailData != null && CachedEmailData.Data != null)
        {
            // Sorting here reorders CachedEmailData.Data itself, so an index a caller held from
            // before this call may now point at another mail.
            SortEmail();
            foreach (var mailData in CachedEmailData.Data)
            {
                // Deleted mails stay in the cache and are only filtered out here; the lookup also
                // registers None for mails without a state entry.
                if (GetEmailStateEnumById(mailData.Id) != EmailStateEnum.Delete)
                {
                    res.Add(mailData);
                }
            }
        }
        return res;
    }

    public MailData GetMailDataByIndex(int index)
    {
        if(CachedEmailData == null)return null;
        // Out-of-range indexes yield null, including the -1 that GetMailDataIndexByUid returns on
        // a miss, and SetEmailState treats null as a no-op.
        if (index < 0 || index >= CachedEmailData.Data.Count)
            return null;
        return CachedEmailData.Data[index];
    }

     public int GetMailDataIndexByUid(string uid)
     {
        if (CachedEmailData == null)
            return -1;

        // Linear search that returns the index of the first mail whose Id matches, or -1.
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            if (CachedEmailData.Data[i].Id.Equals(uid))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Bubble sort in place: mails are ordered by ascending EmailStateEnum value, and mails in the
    /// same state by ascending LeftTime. Example: two None mails with LeftTime 500 and 200 swap so
    /// the 200 one comes first; a pair in different states swaps only when the first has the higher
    /// state value, whatever their LeftTime.
    /// </summary>
    private void SortEmail()
    {
        if (CachedEmailData == null)
            return;
        //可领取，已领取，无日期，有日期（临近过期排前面）
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            // Each pass moves the largest remaining element to the end, so the last i slots are
            // already settled and are skipped.
            for (int j = 0; j < CachedEmailData.Data.Count - i - 1; j++)
            {
                // State lookups inside the loop also add None entries for mails seen for the first
                // time.
                EmailStateEnum currentState = GetEmailStateEnumById(CachedEmailData.Data[j].Id);
                EmailStateEnum nextState = GetEmailStateEnumById(CachedEmailData.Data[j + 1].Id);

                //需要按到期时间排序，只更改一个数据列表CachedEmailData.Data
                if (currentState == nextState)
                {
                    //这里取LeftTime暂时忽略没有到期时间仅有状态的邮件，均视为存在配置的到期时间
                    if (CachedEmailData.Data[j].LeftTime > CachedEmailData.Data[j + 1].LeftTime)
                    {
                        var temp = CachedEmailData.Data[j + 1];
                        CachedEmailData.Data[j + 1] = CachedEmailData.Data[j];
                        CachedEmailData.Data[j] = temp;
                    }
                }
                else if (currentState > nextState)
                {
                    var temp = CachedEmailData.Data[j + 1];
                    CachedEmailData.Data[j + 1] = CachedEmailData.Data[j];
                    CachedEmailData.Data[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Changes one mail's state by index. Setting the state the mail already has returns at once,
    /// and this keeps a Complete mail from granting its rewards twice. The new state is written
    /// before rewards are granted; for Complete, every reward is granted, tracked and added to
    /// hasGetRewardCache. fireEvent and sortEmail let batch callers defer the refresh, and
    /// deleteEmail moves the mail on to Delete after its rewards.
    /// </summary>
    public void SetEmailState(int index, EmailStateEnum emailStateEnumNew, bool fireEvent = true, bool sortEmail = true,bool deleteEmail = false)
    {
        MailData md = GetMailDataByIndex(index);
        if (md == null)
            return;

        if (GetEmailStateEnumById(md.Id) == emailStateEnumNew)
            return;
        // Binds to the private two-argument string overload, which writes the map directly, not to
        // the public five-argument one, so control does not loop back here.
        SetEmailState(md.Id, emailStateEnumNew);
        switch (emailStateEnumNew)
        {
            case EmailStateEnum.Complete:
                var prints = new List<PrintInfo>();
                int QualityRepeatGrateNum = 0;
                foreach (var reward in md.Reward)
                {
                    var rewardItem = BaseRewardItem.CreateByRewardId(reward.Key, reward.Value);
                    // Rewards with AwardPropId 701, and blueprint rewards whose PrintId equals the
                    // random print id, are only counted. Other blueprint rewards are listed by
                    // their PrintInfo for the blueprint tracking event.
                    if (rewardItem.AwardPropId == 701)
                    {
                        QualityRepeatGrateNum += (int)rewardItem.Count;
                    }
                    if (rewardItem is BlueprintRewardItem blueprintRewardItem)
                    {
                        if (blueprintRewardItem.PrintId == BlueprintCfgHelper.GetRandomPrintId())
                        {
                            QualityRepeatGrateNum += (int)rewardItem.Count;
                        }
                        else
                        {
                            prints.Add(blueprintRewardItem.PrintInfo);
                        }
                    }
                    // Grants the reward once per reward entry; the skin tracking call is made for
                    // every entry whatever its type.
                    rewardItem.RewardGet();
                    GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.email, rewardItem);
                    if (!hasGetRewardCache.ContainsKey(reward.Key))
                    {
                        hasGetRewardCache.Add(reward.Key,reward.Value);
                    }
                    else
                    {
                        hasGetRewardCache[reward.Key] += reward.Value;
                    }
                }
                // The blueprint event is sent only when at least one counted or listed blueprint
                // reward exists.
                if(QualityRepeatGrateNum > 0 ||  prints.Count >0)
                {
                    GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get5,QualityRepeatGrateNum,prints);
                }
                // Sends the mail id with a copy of its whole reward map for tracking; mails
                // without rewards send nothing.
                if (md.Reward.Count > 0)
                {
                    Dictionary<int, double> rewardDict = new Dictionary<int, double>();
                    foreach (var reward in md.Reward)
                    {
                        rewardDict.Add(reward.Key, reward.Value);
                    }
                    GameEntity.EventTrackCtrl.Event_Email_Get(rewardDict, md.Id);
                }
                break;
            default:
                break;
        }
        // Deletion runs after the Complete handling, so a mail completed with deleteEmail true
        // still grants its rewards first.
        if(deleteEmail)
            SetEmailState(md.Id, EmailStateEnum.Delete);
        if (sortEmail)
            SortEmail();
        if (fireEvent)
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnEmailStateChange);
    }

    /// <summary>
    /// Resolves the Id to the mail's current index; an unknown Id gives -1, and then nothing
    /// happens.
    /// </summary>
    public void SetEmailState(string emailUID, EmailStateEnum emailStateEnumNew, bool fireEvent = true,bool sortEmail = true, bool deleteEmail = false)
    {
        SetEmailState(GetMailDataIndexByUid(emailUID), emailStateEnumNew, fireEvent,sortEmail,deleteEmail);
    }

    /// <summary>
    /// Moves every Complete mail to Delete. The mails stay in CachedEmailData and are hidden by
    /// GetAllShowEmailData. The sort and the event happen once at the end, and not at all when no
    /// mail was Complete.
    /// </summary>
    public void DeleteAllCompleteEmail()
    {
        bool localDataNoChange = true;
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            var index = i;
            var md = CachedEmailData.Data[index];
            var state = GetEmailStateEnumById(md.Id);
            if (state == EmailStateEnum.Complete)
            {
                localDataNoChange = false;
                // Writes the map directly, so no rewards or per-mail events are involved and the
                // list order does not change during the loop.
                SetEmailState(md.Id, EmailStateEnum.Delete);
            }
        }
        if (localDataNoChange)
        {
            return;
        }
        SortEmail();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnEmailStateChange);
    }

    public void ClearRewardCache()
    {
        if (hasGetRewardCache != null)
        {
            hasGetRewardCache.Clear();
        }
    }

    /// <summary>
    /// Opens one reward window with a reward item per cached id, then empties the cache so the same
    /// totals are not shown again; an empty cache opens nothing.
    /// </summary>
    public void DisplayAllRewardCache()
    {
        if (hasGetRewardCache.Count <= 0)
        {
            return;
        }
        var rewardList = new List<BaseRewardItem>();
        foreach (var reward in hasGetRewardCache)
        {
            var rewardItem = BaseRewardItem.CreateByRewardId(reward.Key, reward.Value);
            rewardList.Add(rewardItem);
        }
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(a => a.InitView(rewardList.ToArray()));
        hasGetRewardCache.Clear();
    }

    /// <summary>
    /// Timer key shared by every StartRequest call, so only one repeating fetch timer exists at a
    /// time.
    /// </summary>
    string TK_EmailReqAfterActSeason = "TK_EmailReqAfterActSeason";

    /// <summary>
    /// 下次邮件请求的开始时间
    /// </summary>
    public void StartRequest(int times, int IntervalSec = 300) // times 请求次数 , IntervalSec 间隔时间
    {
        // While the timer exists, new calls are ignored, together with their times and IntervalSec
        // values.
        if (GameEntity.TimerCtrl.ExistTimer(TK_EmailReqAfterActSeason))
        {
            return;
        }

        // Fetches every IntervalSec seconds for times repetitions; each tick refreshes the cache
        // and fires the state-change event.
        GameEntity.TimerCtrl.AddTimer(TK_EmailReqAfterActSeason, IntervalSec, times, () => { GetRemoteEmailData().Coroutine(); });
    }

    /// <summary>
    /// True when any mail that carries rewards is neither Complete nor Delete; content-only mails
    /// never count.
    /// </summary>
    public bool IsAnyEmailCanGet()
    {
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            var md = CachedEmailData.Data[i];
            EmailStateEnum state = GetEmailStateEnumById(md.Id);
            // The type is taken by index i, which matches md because the list is not reordered
            // inside this loop.
            EmailTypeEnum type = GetEmailTypeEnum(i);
            if (type == EmailTypeEnum.OnlyReward || type == EmailTypeEnum.ContentAndReward)
            {
                if(state != EmailStateEnum.Complete && state != EmailStateEnum.Delete)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 全部已读 － 有附件的邮件
    /// </summary>
    public void GetAllUnReadEmail()
    {
        // Set as soon as a None or HasRead mail is met, even a content-only one that is left
        // unchanged, so the sort and the event below run whenever such a mail exists.
        bool localDataNoChange = true;
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            var index = i;
            var md = CachedEmailData.Data[index];
            var state = GetEmailStateEnumById(md.Id);
            EmailTypeEnum emailTypeEnum =  GetEmailTypeEnum(i);
            
            if (state == EmailStateEnum.None || state == EmailStateEnum.HasRead)
            {
                localDataNoChange = false;
                switch (emailTypeEnum)
                {
                    case EmailTypeEnum.ContentAndReward:
                    case EmailTypeEnum.OnlyReward:
                        // fireEvent and sortEmail are false so the list is not reordered mid-loop,
                        // which would make index i skip or repeat mails; one sort and one event
                        // follow the loop.
                        SetEmailState(index, EmailStateEnum.Complete, false,false);
                        break;
                }
            }
        }
        if (localDataNoChange)
        {
            return;
        }
        SortEmail();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.Event_OnEmailStateChange);
    }

    /// <summary>
    /// 获取邮件的类型 仅传文本，仅传道具，都有传
    /// </summary>
    public EmailTypeEnum GetEmailTypeEnum(int index)
    {
        // An index out of range gives null, and so EmailTypeEnum.None.
        var md = GetMailDataByIndex(index);
        return GetEmailTypeEnum(md);
    }
    
    /// <summary>
    /// Classifies a mail from its reward count and the content of one text entry: the current
    /// language's entry if present, otherwise the first entry the map enumerates. Example: a mail
    /// with rewards and no text entries leaves targetKey at -1, so haveContent is false and the
    /// result is OnlyReward; no rewards and empty content give None.
    /// </summary>
    public EmailTypeEnum GetEmailTypeEnum(MailData mailData)
    {
        EmailTypeEnum emailTypeEnum = EmailTypeEnum.None;
        if (mailData == null)
            return emailTypeEnum;
        
        int targetKey = -1;
        var enumerator = mailData.Multilingual.GetEnumerator();
        if (mailData.Multilingual.ContainsKey((int)GameEntity.LanguageCtrl.CurrentLanguage))
        {
            targetKey =(int) GameEntity.LanguageCtrl.CurrentLanguage;
        }
        else if(enumerator.MoveNext())
        {
            targetKey = enumerator.Current.Key;
        }
        bool haveContent = targetKey != -1 && !string.IsNullOrEmpty(mailData.Multilingual[targetKey].Content);
        bool havaReward = (mailData.Reward.Count != 0);

        if (havaReward && haveContent)
        {
            emailTypeEnum = EmailTypeEnum.ContentAndReward;
            return emailTypeEnum;
        }
        if (havaReward)
        {
            emailTypeEnum = EmailTypeEnum.OnlyReward;
            return emailTypeEnum;
        }
        if (haveContent)
        {
            emailTypeEnum = EmailTypeEnum.OnlyContent;
            return emailTypeEnum;
        }
        return emailTypeEnum;
    }

    /// <summary>
    /// 获取状态为state的邮件数量
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public int GetEmailCountByState(EmailStateEnum state)
    {
        // Counts cached mails, not map entries, whose state equals state; the lookups add None
        // entries for mails not seen before.
        int cnt = 0;
        if (CachedEmailData == null)return cnt;
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            if (GetEmailStateEnumById(CachedEmailData.Data[i].Id) == state)
                cnt++;
        }
        return cnt;
    }

    public bool HasUnReadEmail()
    {
        // Counts only mails in state None, so HasRead mails are not unread here.
        return GetEmailCountByState(EmailStateEnum.None) != 0;
    }

    /// <summary>
    /// 邮件是否有红点
    /// </summary>
    /// <returns></returns>
    public bool EmailRedPoint()
    {
        // The same unlock check as IsSystemUnlock, combined with at least one None mail.
        return  GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Email) && HasUnReadEmail();
    }



    /// <summary>
    /// 是否有可领取的邮件（不包括无附件的）
    /// </summary>
    /// <returns></returns>
    public bool HasCanGetEamil()
    {
        if (CachedEmailData == null)return false;
        // Only None mails with rewards count here, while CanGetEmailCount also counts HasRead
        // ones; this check returns early when no None mail exists at all.
        if (!HasUnReadEmail())
            return false;

        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            var state = GetEmailStateEnumById(CachedEmailData.Data[i].Id);
            if (state == EmailStateEnum.None)
            {
                EmailTypeEnum emailTypeEnum = GetEmailTypeEnum(i);
                if (emailTypeEnum == EmailTypeEnum.OnlyReward || emailTypeEnum == EmailTypeEnum.ContentAndReward)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 可领取邮件数量
    /// </summary>
    /// <returns></returns>
    public int CanGetEmailCount()
    {
        // Counts reward-bearing mails whose state is neither Complete nor Delete.
        if (CachedEmailData == null)return 0;
        int cnt = 0;
        for (int i = 0; i < CachedEmailData.Data.Count; i++)
        {
            var state = GetEmailStateEnumById(CachedEmailData.Data[i].Id);
            if (state != EmailStateEnum.Complete && state != EmailStateEnum.Delete)
            {
                EmailTypeEnum emailTypeEnum = GetEmailTypeEnum(i);
                if (emailTypeEnum == EmailTypeEnum.OnlyReward || emailTypeEnum == EmailTypeEnum.ContentAndReward)
                    cnt++;
            }
        }
        return cnt;
    }

    /// <summary>
    /// 是否有可删除的邮件
    /// </summary>
    public bool HasCanDeleteEmail()
    {
        // Complete mails are the ones DeleteAllCompleteEmail would remove.
        return GetEmailCountByState(EmailStateEnum.Complete) != 0;
    }

    /// <summary>
    /// 获取资源名
    /// </summary>
    /// <param name="emailType"></param>
    /// <returns></returns>
    public string GetEmailIcon(uint emailType = 0, bool hasRead = false)
    {
        // Types past the last row fall back to row 0, and since emailType is unsigned no negative
        // index can occur. Example: emailType 5 with two rows gives row 0.
        if (emailType >= emailIcon.GetLength(0))
        {
            emailType = 0;
        }
        return emailIcon[emailType, hasRead ? 1 : 0];
    }
    
    //==========数据库==========
    #region 数据库操作
    
    public EmailStateEnum GetEmailStateEnumById(string emailId)
    {
        // Reading also writes: an unknown id is stored as None, so looking at a mail makes it part
        // of the shared map and of the IsNeedShowRed scan.
        if (!EmailMapData.ContainsKey(emailId))
        {
            EmailMapData.Add(emailId,EmailStateEnum.None);
        }
        return EmailMapData[emailId];
    }

    /// <summary>
    /// Adds or overwrites the state of one id, with no rewards, sorting or events.
    /// </summary>
    private void SetEmailState(string emailId, EmailStateEnum emailState)
    {
        if (!EmailMapData.ContainsKey(emailId))
        {
            EmailMapData.Add(emailId,emailState);
        }
        EmailMapData[emailId] = emailState;
    }
    
    private void RemoveEmail(string id)
    {
        if (EmailMapData.ContainsKey(id))
        {
            EmailMapData.Remove(id);
        }
    }

    /// <summary>
    /// 移除emailIds中包含的数据
    /// </summary>
    /// <param name="emailIds"></param>
    public void RemoveEmail(List<string> emailIds)
    {
        // Drops the state entry of each listed id and skips ids without one; the mails themselves
        // stay in CachedEmailData.
        foreach (var emailId in emailIds)
        {
            RemoveEmail(emailId);
        }
    }

    #endregion

    //==========其他平台商品功能==========

    private async ETTask ReqOfficalBuyInfo()
    {
        // A failed request leaves the cache untouched and logs nothing.
        var (success,response,errorInfo) = await GameEntity.WebRequest.RequestOfficialBuy();
        if (success)
        {
            List<MailData> extraEmailData = new List<MailData>();
            foreach (var officialShop in response.Goods)
            {
                // Goods in a state such as Delete are skipped. New, unread, read or completed
                // goods get a mail again on each fetch, so a completed purchase mail stays visible
                // until it is deleted.
                if (ShouldCreateEmail(officialShop.UniqueId))
                {
                    extraEmailData.Add(CreateOfficalSiteBuyReward(officialShop));
                    //添加数据
                    if (!EmailMapData.ContainsKey(officialShop.UniqueId))
                    {
                        // New ids start as None; existing ids keep their state, so a Complete
                        // purchase does not become claimable again.
                        EmailMapData.Add(officialShop.UniqueId,EmailStateEnum.None);
                    }
                }
            }
            // Appended after the server mails, so the cache should have just been replaced by
            // GetRemoteEmailData, as TryFetchRemoteData arranges.
            CachedEmailData.Data.AddRange(extraEmailData);
        }
    }

    bool ShouldCreateEmail(string mailKey)
    {
        if (!EmailMapData.ContainsKey(mailKey))
        {
            return true;
        }
        if(EmailMapData[mailKey] == EmailStateEnum.None
           || EmailMapData[mailKey] == EmailStateEnum.HasRead
           || EmailMapData[mailKey] == EmailStateEnum.Complete
           )
        {
            return true;
        }
        return false;
    }

    MailData CreateOfficalSiteBuyReward(OfficialShopGoodsItem item)
    {
        var mailData = new MailData
        {
            Id = item.UniqueId,
            IconType = item.IconType,
            LeftTime = item.ExpiredTime
        };
        // The store config maps the SKU to a prop id and a per-unit amount; the reward is amount
        // times quantity, cast to int. Example: compose 10 and Quantity 3 give 30 of propId.
        var (propId, compose) = StoreCfgHelper.GetPropIDByPaytag(item.Sku);
        mailData.Reward[propId] = (int)(compose * item.Quantity);
        var currentLanguage = GameEntity.LanguageCtrl.CurrentLanguage;
         // Stored under the current language key so GetEmailTypeEnum finds it directly, while the
         // texts themselves are looked up with Language.ChineseSimplified.
         mailData.Multilingual[(int)currentLanguage] = new MultilingualData
        {
            Title = GameEntity.LanguageCtrl.GetById(LanguageKeys.LocalMail_2, Language.ChineseSimplified),
            Content = GameEntity.LanguageCtrl.GetById(LanguageKeys.LocalMail_1, Language.ChineseSimplified),
            Inscribe = GameEntity.LanguageCtrl.GetById(LanguageKeys.LocalMail_3, Language.ChineseSimplified)
        };
        
        return mailData;
    }

    //===========本地测试==============
    
    /// <summary>
    /// 清除Ctrl缓存的邮件数据(切换账号使用)
    /// 跟EmailDataService的ClearAllLocalData不同，后者是清除本地数据库存储的邮件状态信息
    /// </summary>
    public void ClearEmailCacheData()
    {
        // Replaces the cache with an empty response and empties the shared state map, for
        // switching accounts; it does not fetch.
        CachedEmailData = null;
        CachedEmailData = new GetMailDataRes();
        EmailMapData.Clear();
    }

    public void LogEmailInfo()
    {
        if(CachedEmailData == null || CachedEmailData.Data.Count == 0)
        {
            Debug.LogError("无邮件数据信息");
            return;
        }
        var logMessage = $"有{CachedEmailData.Data.Count}封邮件的数据：\n ======================\n";
        foreach (var emailData in CachedEmailData.Data)
        {
            // Reads the state map by indexer, so each cached mail needs a state entry before
            // logging.
            logMessage += $"邮件ID：{emailData.Id} 状态：{EmailMapData[emailData.Id].ToString()} " +
                          $"过期时间：{emailData.LeftTime} | {emailData.LeftTime.FromLongTimeStamp()}\n";
        }
        Debug.LogError(logMessage);
    }

    /// <summary>
    /// Adds two sample mails and their None states; the map's Add throws if id1 or id2 is already
    /// present, so this needs a map without them.
    /// </summary>
    public void SetTestData()
    {
        if (CachedEmailData == null)
        {
            CachedEmailData = new GetMailDataRes();
        }
        var mail1 = new MailData();
        mail1.Id = "id1";
        mail1.LeftTime = 1738394316;
        MultilingualData mg = new MultilingualData();
        mg.Title = "测试标题111111111111111111111111111111";
        mg.Content =
            "测试内容1：如果你的RectTransform受到布局系统的影响（例如，使用了ContentSizeFitter或GridLayoutGroup），rect.height可能返回0或不准确的值。这时，你需要使用sizeDelta.y来获取高度。sizeDelta表示RectTransform相对于其父对象的尺寸，不受锚点和父对象尺寸的影响。\n选择哪种方法取决于你的具体场景：如果你的RectTransform很简单，没有复杂的布局系统，rect.height就足够了。\n如果你的RectTransform受到布局系统的影响，或者你需要像素精确的高度，则需要使用其他方法。\n对于使用ContentSizeFitter的情况，需要特别注意布局更新的时机。\n测试内容1：如果你的RectTransform受到布局系统的影响（例如，使用了ContentSizeFitter或GridLayoutGroup），rect.height可能返回0或不准确的值。这时，你需要使用sizeDelta.y来获取高度。sizeDelta表示RectTransform相对于其父对象的尺寸，不受锚点和父对象尺寸的影响。\n选择哪种方法取决于你的具体场景：如果你的RectTransform很简单，没有复杂的布局系统，rect.height就足够了。\n如果你的RectTransform受到布局系统的影响，或者你需要像素精确的高度，则需要使用其他方法。\n对于使用ContentSizeFitter的情况，需要特别注意布局更新的时机。";
        mg.Inscribe = "落款1";
        mail1.Multilingual[0] = mg;

        var mail2 = new MailData();
        mail2.Id = "id2";
        mail2.LeftTime = 1738394316;
        mail2.Multilingual[0] = mg;
        // mail1 has only text and classifies as OnlyContent; mail2 has text and rewards and
        // classifies as ContentAndReward.
        mail2.Reward[1002] = 1;
        mail2.Reward[2] = 2000;
        
        CachedEmailData.Data.Add(mail1);
        CachedEmailData.Data.Add(mail2);
        EmailMapData.Add("id1",EmailStateEnum.None);
        EmailMapData.Add("id2",EmailStateEnum.None);
    }
    
    /// <summary>
    /// 将所有邮件设置为可领取状态
    /// </summary>
    public void GMSetAllUnread()
    {
        // Resets every known state to None, which makes reward mails claimable again.
        foreach (var obj in EmailMapData)
        {
            EmailMapData[obj.Key] = EmailStateEnum.None;
        }
    }

}
