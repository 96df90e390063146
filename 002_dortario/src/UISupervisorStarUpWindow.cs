/*
 * Drives a window that previews and performs a star-up for one supervisor. OnAwake wraps each
 * scene object from ui in a helper widget. It creates one attribute row per child of
 * AttributeGroup and one skill row per child of SkillGroup, and OnDestroy tears them down and
 * unhooks the buttons. RefreshWindow stores the supervisor id and draws the stars, level cap,
 * changed stats, skills and cost button from the current and next star configs. A star-up click
 * either spends pieces and runs PlayAnim, whose animation events swap in new values before a
 * delayed RefreshWindow redraws everything, or sends the player to the store or to a piece-pack
 * window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ET;
using Dortario.Framework;
using AudioTransitionType = Dortario.Framework.AudioTransitionType;

[UIWindowConfigBinding(278)]
public class UISupervisorStarUpWindow : UIWindow
{
    /// <summary>
    /// Scene references cached by uiUISupervisorStarUpWindow; every widget below is awoken on one
    /// of its objects.
    /// </summary>
    [UIViewBinding] private uiUISupervisorStarUpWindow ui;
    //星级
    private UISupervisorStars      supervisorStarsFrom = new UISupervisorStars();
    private UISupervisorStars      supervisorStarsTo = new UISupervisorStars();
    private UISupervisorStars      supervisorStarsMax = new UISupervisorStars();
    //属性信息
    private UISupervisorStarUpAttribute supervisorStarUpAttribute_Level = new UISupervisorStarUpAttribute();
    /// <summary>
    /// Stat rows, one per child of AttributeGroup; RefreshWindow and PlayAnim fill them from index
    /// 0 upward.
    /// </summary>
    private List<UISupervisorStarUpAttribute> supervisorStarUpAttributeList = new List<UISupervisorStarUpAttribute>();
    //技能信息
    private List<UISupervisorStarUpSkillAttribute> supervisorStarUpSkillAttributeList = new List<UISupervisorStarUpSkillAttribute>();
    //材料
    private UISupervisorItemCost                   supervisorItemCost                  = new UISupervisorItemCost();

    /// <summary>
    /// Set by RefreshWindow and read by every refresh, click and animation step, so RefreshWindow
    /// must run before any of them.
    /// </summary>
    private int supervisorId;
    /// <summary>
    /// Text ids passed to the row widgets as labels for income, attack, health and the level cap.
    /// </summary>
    private const string INCOME_TEXT_ID = "Common_55";
    private const string ATTACK_TEXT_ID = "Battle_Attribute_2";
    private const string HEALTH_TEXT_ID = "Battle_Attribute_1";
    private const string LEVEL_TEXT_ID = "Level";
    /// <summary>
    /// Each widget is awaited in turn, so the lists fill in child order: index i of
    /// supervisorStarUpAttributeList matches child i of AttributeGroup, and the same holds for
    /// skills.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        // The fields are already created at declaration, so the ?? only matters if one was set to
        // null.
        supervisorStarsFrom = supervisorStarsFrom ?? new UISupervisorStars();
        await supervisorStarsFrom.Awake(ui.UISupervisorStarsFrom.gameObject);
        supervisorStarsTo = supervisorStarsTo ?? new UISupervisorStars();
        await supervisorStarsTo.Awake(ui.UISupervisorStarsTo.gameObject);
        supervisorStarsMax = supervisorStarsMax ?? new UISupervisorStars();
        await supervisorStarsMax.Awake(ui.UISupervisorStarsMax.gameObject);

        supervisorStarUpAttribute_Level = supervisorStarUpAttribute_Level ?? new UISupervisorStarUpAttribute();
        await supervisorStarUpAttribute_Level.Awake(ui.UISupervisorStarUpAttribute_Level.gameObject);
        supervisorStarUpAttributeList = supervisorStarUpAttributeList ?? new List<UISupervisorStarUpAttribute>();
        // No rows are made beyond the prefab's children, and the refresh methods index these rows
        // directly. For example, the max-star layout writes rows 0 to 2, so AttributeGroup needs
        // at least three children.
        for (var i = 0; i < ui.AttributeGroup.transform.childCount; i++)
        {
            UISupervisorStarUpAttribute supervisorStarUpAttribute =
                new UISupervisorStarUpAttribute();
            await supervisorStarUpAttribute.Awake(ui.AttributeGroup.transform.GetChild(i).gameObject);
            supervisorStarUpAttributeList.Add(supervisorStarUpAttribute);
        }
        
        supervisorStarUpSkillAttributeList = supervisorStarUpSkillAttributeList ?? new List<UISupervisorStarUpSkillAttribute>();
        for (var i = 0; i < ui.SkillGroup.transform.childCount; i++)
        {
            UISupervisorStarUpSkillAttribute supervisorStarUpSkillAttribute =
                new UISupervisorStarUpSkillAttribute();
            await supervisorStarUpSkillAttribute.Awake(ui.SkillGroup.transform.GetChild(i).gameObject);
            supervisorStarUpSkillAttributeList.Add(supervisorStarUpSkillAttribute);
        }

        supervisorItemCost = supervisorItemCost ?? new UISupervisorItemCost();
        await supervisorItemCost.Awake(ui.UISupervisorItemCost.gameObject);
        
        // Listeners are added last, after every widget exists, and OnDestroy removes the same
        // delegates.
        ui.StarUpBtn_ButtonPress.AddListener(OnClickStarUpBtn);
        ui.CloseBtn_ButtonPress.AddListener(OnClickCloseBtn);
    }

    /// <summary>
    /// Mirrors OnAwake: each widget is destroyed, then both lists are emptied because OnAwake only
    /// appends to them.
    /// </summary>
    protected override void OnDestroy()
    {
        supervisorStarsFrom.Destroy();
        supervisorStarsTo.Destroy();
        supervisorStarsMax.Destroy();
        
        supervisorStarUpAttribute_Level.Destroy();
        foreach (var item in supervisorStarUpAttributeList)
        {
            item.Destroy();
        }
        supervisorStarUpAttributeList.Clear();
        foreach (var item in supervisorStarUpSkillAttributeList)
        {
            item.Destroy();
        }
        supervisorStarUpSkillAttributeList.Clear();
        supervisorItemCost.Destroy();
        
        ui.StarUpBtn_ButtonPress.RemoveListener(OnClickStarUpBtn);
        ui.CloseBtn_ButtonPress.RemoveListener(OnClickCloseBtn);
    }

    /// <summary>
    /// Redraws the whole window from saved progress and config. The next star is clamped to the
    /// max, so at max the now and next configs are the same: max 10 and now 10 give next 10 and
    /// equal level caps.
    /// </summary>
    public void RefreshWindow(int supervisorId)
    {
        this.supervisorId                                   = supervisorId;
        int supervisorMaxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        int supervisorNowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        int supervisorNextStar = supervisorNowStar + 1;
        supervisorNextStar = Mathf.Min(supervisorNextStar, supervisorMaxStar);
        // The max state comes from GameEntity.Supervisor rather than from comparing now with max,
        // and every branch below follows this flag.
        bool isReachMaxStar = GameEntity.Supervisor.IsReachMaxStar(supervisorId);
        //可升级的等级上限，不是当前星级可提升的等级上限
        int supervisorNowLevel = GameEntity.DataCtrl.Supervisor.GetNowLevelById(supervisorId);
        // Level caps at the current and next star. Before the top star the row shows both; at the
        // top star it shows only the current one.
        int nowDisplayMaxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId,supervisorNowStar);
        int nextDisplayMaxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, supervisorNextStar);
        Data_SupervisorStar nowSupervisorStarConfig
            = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, supervisorNowStar);
        Data_SupervisorStar nextSupervisorStarConfig
            = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, supervisorNextStar);
        Data_Supervisor supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        
        RefreshStar();
        if(isReachMaxStar)//等级上限的最大提升
        {
            supervisorStarUpAttribute_Level.RefreshMaxAttribute(LEVEL_TEXT_ID, nowDisplayMaxLevel);
        }
        else
        {
            supervisorStarUpAttribute_Level.RefreshLeftAttribute(LEVEL_TEXT_ID, nowDisplayMaxLevel);
            supervisorStarUpAttribute_Level.RefreshRightAttribute(LEVEL_TEXT_ID, nextDisplayMaxLevel);
        }

        // The level row animates only when the cap actually rises, e.g. 60 to 80 turns it on and
        // 80 to 80 turns it off.
        if(nowDisplayMaxLevel != nextDisplayMaxLevel)
        {
            supervisorStarUpAttribute_Level.SetAnimState(true);
        }
        else
        {
            supervisorStarUpAttribute_Level.SetAnimState(false);
        }

        // Only stats that change between stars get a row, packed from index 0 in the order income,
        // attack, health. If only attack and health change, they land in rows 0 and 1 and row 2
        // onward is hidden.
        if(!isReachMaxStar)
        {
            int realAttributeCount = 0;
            if(nowSupervisorStarConfig.Income != nextSupervisorStarConfig.Income)
            {
                // Income uses the percentage formatter; attack and health use the plain one.
                supervisorStarUpAttributeList[realAttributeCount].RefreshLeftPercentageAttribute(INCOME_TEXT_ID,nowSupervisorStarConfig.Income);
                supervisorStarUpAttributeList[realAttributeCount].RefreshRightPercentageAttribute(INCOME_TEXT_ID, nextSupervisorStarConfig.Income);
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].SetAnimState(true);
                realAttributeCount++;
            }

            if(nowSupervisorStarConfig.Attack != nextSupervisorStarConfig.Attack)
            {
                supervisorStarUpAttributeList[realAttributeCount].RefreshLeftAttribute(ATTACK_TEXT_ID, nowSupervisorStarConfig.Attack);
                supervisorStarUpAttributeList[realAttributeCount].RefreshRightAttribute(ATTACK_TEXT_ID, nextSupervisorStarConfig.Attack);
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].SetAnimState(true);
                realAttributeCount++;
            }

            if(nowSupervisorStarConfig.Health != nextSupervisorStarConfig.Health)
            {
                supervisorStarUpAttributeList[realAttributeCount].RefreshLeftAttribute(HEALTH_TEXT_ID, nowSupervisorStarConfig.Health);
                supervisorStarUpAttributeList[realAttributeCount].RefreshRightAttribute(HEALTH_TEXT_ID, nextSupervisorStarConfig.Health);
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].SetAnimState(true);
                realAttributeCount++;
            }

            //未激活的属性隐藏
            for (int i = realAttributeCount; i < supervisorStarUpAttributeList.Count; i++)
            {
                supervisorStarUpAttributeList[i].SetActivatedState(false);
                supervisorStarUpAttributeList[i].SetAnimState(false);
            }
            
            // With no changed stat the whole attribute panel is hidden.
            if(realAttributeCount == 0)
            {
                ui.Attributes_Image.gameObject.SetActive(false);
            }
            else
            {
                ui.Attributes_Image.gameObject.SetActive(true);
            }
        }
        else
        {
            // At max star all three stats show only their current value, written to rows 0, 1 and
            // 2 with no change check.
            int realAttributeCount = 0;
            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxPercentageAttribute(
                INCOME_TEXT_ID, nowSupervisorStarConfig.Income);
            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
            realAttributeCount++;
            
            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxAttribute(
                ATTACK_TEXT_ID, nowSupervisorStarConfig.Attack);
            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
            realAttributeCount++;

            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxAttribute(
                HEALTH_TEXT_ID, nowSupervisorStarConfig.Health);
            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
        }
        
        // Rows are filled up to the smaller of the configured skill count and the row count, so
        // realSkillCount always equals i here. SubSkills is read with the same i and must be at
        // least that long. Each row gets the skill level at the current and at the next star, and
        // these are equal at max.
        int realSkillCount = 0;
        for (int i = 0; i < supervisorConfig.Skills.Length && i < supervisorStarUpSkillAttributeList.Count; i++)
        {
            int skillId = supervisorConfig.Skills[i];
            int subSkillId = supervisorConfig.SubSkills[i];
            int skillOriginLevel = SupervisorConfigHelper.GetSupervisorStarSkillLevel(supervisorId, supervisorNowStar, i);
            int skillNextLevel = SupervisorConfigHelper.GetSupervisorStarSkillLevel(supervisorId, supervisorNextStar, i);
            supervisorStarUpSkillAttributeList[realSkillCount].RefreshSkill(skillId, subSkillId, skillOriginLevel,
                skillNextLevel);
            supervisorStarUpSkillAttributeList[realSkillCount].SetSupervisorAndSkillSlot(supervisorId, realSkillCount);
            supervisorStarUpSkillAttributeList[realSkillCount].SetActivatedState(true);
            realSkillCount++;
        }
        
        //未激活的技能隐藏
        for (int i = realSkillCount; i < supervisorStarUpSkillAttributeList.Count; i++)
        {
            supervisorStarUpSkillAttributeList[i].SetActivatedState(false);
        }

        // Visibility of the skill panel follows the configured Skills length.
        if(supervisorConfig.Skills.Length == 0)
        {
            ui.SkillArea_Image.gameObject.SetActive(false);
        }
        else
        {
            ui.SkillArea_Image.gameObject.SetActive(true);
        }
        
        // Redraws the cost area and drops the input mask, which also ends the block that PlayAnim
        // sets.
        RefreshButton();
        ui.BtnMask_Image.gameObject.SetActive(false);
    }

    /// <summary>
    /// Chooses between the From, arrow, To layout and the single Max group. It runs from
    /// RefreshWindow and from the star animation's "refresh" event, so the stars change partway
    /// through the animation.
    /// </summary>
    private void RefreshStar()
    {
        int supervisorMaxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        int supervisorNowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        // At max, next equals now. Otherwise now 3 shows 3 on From and 4 on To, both drawn against
        // the max.
        int supervisorNextStar = GameEntity.Supervisor.IsReachMaxStar(supervisorId) ? supervisorNowStar : supervisorNowStar + 1;
        if (GameEntity.Supervisor.IsReachMaxStar(supervisorId))
        {
            supervisorStarsFrom.SetActivatedState(false);
            supervisorStarsTo.SetActivatedState(false);
            supervisorStarsMax.SetActivatedState(true);
            supervisorStarsMax.RefreshStars(supervisorNowStar,supervisorMaxStar);
            ui.Arrow.gameObject.SetActive(false);
        }
        else
        {
            supervisorStarsFrom.SetActivatedState(true);
            supervisorStarsFrom.RefreshStars(supervisorNowStar,supervisorMaxStar);
            supervisorStarsTo.SetActivatedState(true);
            supervisorStarsTo.RefreshStars(supervisorNextStar,supervisorMaxStar);
            supervisorStarsMax.SetActivatedState(false);
            ui.Arrow.gameObject.SetActive(true);
        }
    }
    
    /// <summary>
    /// Shows either the piece cost of the next star-up or the max-star label. It also runs on every
    /// Supervisor_Piece_Change event.
    /// </summary>
    private void RefreshButton()
    {
        int supervisorNowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        Data_SupervisorStar nowSupervisorStarConfig
            = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, supervisorNowStar);
        if(!GameEntity.Supervisor.IsReachMaxStar(supervisorId))
        {
            ui.StarUpAble.gameObject.SetActive(true);
            ui.StarUpText.gameObject.SetActive(true);
            supervisorItemCost.SetActivatedState(true);
            ui.MaxStar.gameObject.SetActive(false);
            
            // The cost is read from the current star's config, i.e. the pieces needed to go from
            // now to now+1.
            int supervisorPieceId = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).PiecePropId;
            double needPieceNum = nowSupervisorStarConfig.UpgradeNeedPieceNum;
            supervisorItemCost.RefreshCost(supervisorPieceId,needPieceNum);
        }
        else
        {
            ui.StarUpAble.gameObject.SetActive(false);
            ui.StarUpText.gameObject.SetActive(false);
            supervisorItemCost.SetActivatedState(false);
            ui.MaxStar.gameObject.SetActive(true);
        }
        
    }

    /// <summary>
    /// If already at max the click does nothing. Otherwise there are three outcomes: star up, open
    /// the store, or open a piece-pack window.
    /// </summary>
    private void OnClickStarUpBtn()
    {
        if(GameEntity.Supervisor.IsReachMaxStar(supervisorId))
        {
            return;
        }
        int needPieceNum;
        // HasEnoughStarUpPiece returns the required count through needPieceNum, which sizes the
        // pack below.
        if(!GameEntity.Supervisor.HasEnoughStarUpPiece(supervisorId, out needPieceNum))
        {
            bool isHasPiecePropPackDrawable = GameEntity.DataCtrl.Supervisor.IsPiecePropPackEntryAvailable();
            Data_Supervisor supervisorPack = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
            int supervisorPackPieceId = supervisorPack.PiecePropId;
            // Goes to the draw shop when a pack entry exists but belongs to a different piece, or
            // when no pack is available for this supervisor's quality. Otherwise it offers a pack
            // for this supervisor's piece.
            if((isHasPiecePropPackDrawable && supervisorPackPieceId != GameEntity.DataCtrl.Supervisor.GetPiecePropPackPieceId())
                ||!GameEntity.Supervisor.IsPiecePropPackAvailable(supervisorPack.Quality))
            {
                // Skill tips are closed before leaving for another window.
                CloseOtherSkillTips();
                GameEntity.Supervisor.JumpToDrawShop();
                Data_Supervisor supervisor = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
                // The finger hint goes on the UIStoreWindow that is open after JumpToDrawShop, so
                // the jump has to come first.
                GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>().ShowSupervisorStoreFinger(supervisor.Quality);
            }
            else
            {
                CloseOtherSkillTips();
                // Pack level and piece id are stored before the pack window is opened.
                int packLevel = SupervisorConfigHelper.CalculateLevelStarUpPackLevel(supervisorId,needPieceNum, 0, 0);
                GameEntity.DataCtrl.Supervisor.SetPiecePropPackLevel(supervisorId,packLevel);
                GameEntity.DataCtrl.Supervisor.SetPiecePropPackPiecePropId(supervisorPackPieceId);
                GameEntity.UICtrl.OpenWindow<UISupervisorPiecePackWindow>();
            }
        }
        else
        {
            // StarUpSupervisor updates saved data first, so PlayAnim below reads the new star as
            // "now".
            GameEntity.AudioCtrl.PlayAudio2D((int)AudioTransitionType.Starup);
            GameEntity.Supervisor.StarUpSupervisor(supervisorId);
            PlayAnim();
        }
    }

    /// <summary>
    /// Animates a star-up that has already been applied. The mask blocks input until the delayed
    /// RefreshWindow, and stars, level and stat rows update from animation events so the new
    /// numbers appear partway through.
    /// </summary>
    private void PlayAnim()
    {
        ui.BtnMask_Image.gameObject.SetActive(true);
        int supervisorNowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        bool isReachMaxStar = GameEntity.Supervisor.IsReachMaxStar(supervisorId);
        int supervisorNextStar = isReachMaxStar ? supervisorNowStar : supervisorNowStar + 1;
        // Gives the new star's position within a group of five and which group it falls in. Star 7
        // gives starIndex 2 and frameIndex 2; star 5 gives 5 and 1.
        int starIndex = ((supervisorNowStar - 1) % 5) + 1;
        int frameIndex = Mathf.CeilToInt(supervisorNowStar / 5f);
        // On reaching max the Max group is shown and animated at once. Otherwise the From group,
        // still showing the old star, plays, and RefreshStar swaps both groups on its "refresh"
        // event.
        if (isReachMaxStar)
        {
            supervisorStarsFrom.SetActivatedState(false);
            supervisorStarsTo.SetActivatedState(false);
            supervisorStarsMax.SetActivatedState(true);
            ui.Arrow.gameObject.SetActive(false);
            supervisorStarsMax.PlayStarAnimation(starIndex, frameIndex,
                (_, e) =>
                {
                    if(e.Data.Name != "refresh") return;
                    RefreshStar();
                });
        }
        else
        {
            supervisorStarsFrom.PlayStarAnimation(starIndex, frameIndex,
                (_, e) =>
                {
                    if(e.Data.Name != "refresh") return;
                    RefreshStar();
                });
        }
        
        // "Now" is already the new star, so this cap pair runs from the new star to the one after
        // it.
        int nowMaxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId,supervisorNowStar);
        int nextMaxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, supervisorNextStar);
        supervisorStarUpAttribute_Level.PlayAnim((_, e) =>
        {
            if (!isReachMaxStar)
            {
                // refresh1 and refresh2 update the left and right values separately as the
                // animation reaches each event.
                switch (e.Data.Name)
                {
                    case "refresh1":
                        supervisorStarUpAttribute_Level.RefreshLeftAttribute(LEVEL_TEXT_ID, nowMaxLevel);
                        break;
                    case "refresh2":
                        supervisorStarUpAttribute_Level.RefreshRightAttribute(LEVEL_TEXT_ID, nextMaxLevel);
                        break;
                }
            }
            else
            {
                // At max, every event of the level animation rewrites the single value.
                supervisorStarUpAttribute_Level.RefreshMaxAttribute(LEVEL_TEXT_ID, nowMaxLevel);
            }
        });
        
        Data_SupervisorStar nowStarConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, supervisorNowStar);
        Data_SupervisorStar nextStarConfig
            = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, supervisorNextStar);
        if (!isReachMaxStar)
        {
            int realAttributeCount = 0;
            if(nowStarConfig.Income != nextStarConfig.Income)
            {
                // autoID copies the index because the lambdas capture realAttributeCount itself,
                // which is incremented before any event fires. Without the copy every callback
                // would target the row after the last one filled.
                int autoID = realAttributeCount;
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].PlayAnim((_, e) =>
                {
                    switch (e.Data.Name)
                    {
                        case "refresh1":
                            supervisorStarUpAttributeList[autoID].RefreshLeftPercentageAttribute(INCOME_TEXT_ID, nowStarConfig.Income);
                            break;
                        case "refresh2":
                            supervisorStarUpAttributeList[autoID].RefreshRightPercentageAttribute(INCOME_TEXT_ID, nextStarConfig.Income);
                            break;
                    }
                });
                realAttributeCount++;
            }

            if(nowStarConfig.Attack != nextStarConfig.Attack)
            {
                int autoID = realAttributeCount;
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].PlayAnim((_, e) =>
                {
                    switch (e.Data.Name)
                    {
                        case "refresh1":
                            supervisorStarUpAttributeList[autoID].RefreshLeftAttribute(ATTACK_TEXT_ID, nowStarConfig.Attack);
                            break;
                        case "refresh2":
                            supervisorStarUpAttributeList[autoID].RefreshRightAttribute(ATTACK_TEXT_ID, nextStarConfig.Attack);
                            break;
                    }
                });
                realAttributeCount++;
            }

            if(nowStarConfig.Health != nextStarConfig.Health)
            {
                int autoID = realAttributeCount;
                supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
                supervisorStarUpAttributeList[realAttributeCount].PlayAnim((_, e) =>
                {
                    switch (e.Data.Name)
                    {
                        case "refresh1":
                            supervisorStarUpAttributeList[autoID].RefreshLeftAttribute(HEALTH_TEXT_ID, nowStarConfig.Health);
                            break;
                        case "refresh2":
                            supervisorStarUpAttributeList[autoID].RefreshRightAttribute(HEALTH_TEXT_ID, nextStarConfig.Health);
                            break;
                    }
                });
                realAttributeCount++;
            }
            
            //未激活的属性隐藏
            for (int i = realAttributeCount; i < supervisorStarUpAttributeList.Count; i++)
            {
                supervisorStarUpAttributeList[i].SetActivatedState(false);
            }
            
            ui.Attributes_Image.gameObject.SetActive(realAttributeCount != 0);
        }
        else
        {
            // At max the three rows are set at once, with no animation.
            int realAttributeCount = 0;
            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxPercentageAttribute(
                INCOME_TEXT_ID, nowStarConfig.Income);
            realAttributeCount++;
            
            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxAttribute(
                ATTACK_TEXT_ID, nowStarConfig.Attack);
            realAttributeCount++;

            supervisorStarUpAttributeList[realAttributeCount].SetActivatedState(true);
            supervisorStarUpAttributeList[realAttributeCount].RefreshMaxAttribute(
                HEALTH_TEXT_ID, nowStarConfig.Health);
        }
        // Killing the previous tween leaves only one pending redraw. The final true makes the 0.5
        // s delay ignore Time.timeScale.
        animTween?.Kill();
        animTween = DOVirtual.DelayedCall(0.5f, () =>
        {
            RefreshWindow(supervisorId);//刷新最后技能星级
            ui.BtnMask_Image.gameObject.SetActive(false);
        },true);
    }

    /// <summary>
    /// Closes the tip on every skill row; the click handler calls it before moving to another
    /// window.
    /// </summary>
    public void CloseOtherSkillTips()
    {
        supervisorStarUpSkillAttributeList.ForEach(item => { item.CloseSkillTips(); });
    }
    
    private void OnClickCloseBtn()
    {
        GameEntity.UICtrl.CloseWindow<UISupervisorStarUpWindow>();
    }

    /// <summary>
    /// Pending delayed redraw from PlayAnim, kept so that a new star-up can cancel it.
    /// </summary>
    private Tween animTween;
    
    /// <summary>
    /// Only the button area depends on piece count, so a piece change redraws just that.
    /// </summary>
    [EventBinding("Supervisor_Piece_Change")]
    private void OnDataChanged(BaseEventArgs args)
    {
        RefreshButton();
    }
}
