/*
 * Drives the supervisor level-up screen: it shows one supervisor's stars, level, stat gains,
 * skills, level-up cost and piece count, and turns button clicks into level-up, star-up, shop or
 * pack flows. OnAwake must run before RefreshWindow, because it builds one helper controller per
 * child object of each layout group, and RefreshWindow later addresses those helpers by index.
 * RefreshWindow stores the chosen supervisor id and, for each stat, the gain from the current
 * level to the next. OnClickLevelUpBtn plays that stored gain as floating text after a successful
 * level-up, and only then refreshes the screen. Supervisor and prop events call RefreshWindow
 * again with the stored id.
 */
using DG.Tweening;
using Dortario.Framework;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ET;

/// <summary>
/// 职员经理升级界面
/// </summary>
[UIWindowConfigBinding(277)]
public class UISupervisorLevelUpWindow : UIWindow
{
    #region UI变量
    /// <summary>
    /// Generated view holder; every widget reference used below comes from it through the binding
    /// attribute.
    /// </summary>
    [UIViewBinding]
    private uiUISupervisorLevelUpWindow ui;
    #endregion

    #region 脚本工具
    /// <summary>
    /// Helper controllers wrap child objects of the prefab; each list gets one entry per child, in
    /// child order, when OnAwake runs.
    /// </summary>
    private UISupervisorStars supervisorStars = new UISupervisorStars();
    private List<UISupervisorLevelUpIconAttribute> supervisorLevelUpIconAttributeList = new List<UISupervisorLevelUpIconAttribute>();
    /// <summary>
    /// Parallel to supervisorLevelUpIconAttributeList by index: whether slot i has a gain to
    /// animate, and the text to show for it.
    /// </summary>
    private List<bool> supervisorLevelUpIconAttributePlayAnimList= new List<bool>();
    private List<string> supervisorLevelUpIconAttributeAnimTextList = new List<string>();
    /// <summary>
    /// Rare-stat slots are packed from index 0 in RefreshWindow, so a slot index does not fix which
    /// stat it shows.
    /// </summary>
    private List<UISupervisorLevelUpAttribute> supervisorRareAttributeList = new List<UISupervisorLevelUpAttribute>();
    /// <summary>
    /// Parallel to supervisorRareAttributeList by index, filled by RefreshWindow and read by
    /// OnClickLevelUpBtn.
    /// </summary>
    private List<bool> supervisorLevelUpAttributePlayAnimList = new List<bool>();
    private List<string> supervisorLevelUpAttributeAnimTextList = new List<string>();
    private List<UISupervisorSkillSlot> supervisorSkillSlotList = new List<UISupervisorSkillSlot>();
    private List<UISupervisorItemCost> supervisorItemCostList = new List<UISupervisorItemCost>();
    private UISupervisorSkillTips supervisorSkillDetails = new UISupervisorSkillTips();
    #endregion

    /// <summary>
    /// Set only by RefreshWindow; every click and event handler reads it, so it stays 0 until the
    /// first refresh.
    /// </summary>
    private int supervisorId;

    /// <summary>
    /// Localization keys passed to SetTextID; the two attribute keys label the rare-stat rows.
    /// </summary>
    private const string ATTACK_TEXT_ID = "Battle_Attribute_2";
    private const string HEALTH_TEXT_ID = "Battle_Attribute_1";
    private const string LEVEL_UP_TEXT_ID = "Manager_8";
    private const string CLASS_UP_TEXT_ID = "Supervisor_ClassUp";
    private const string Supervisor_Job_Business_TEXT_ID = "Supervisor_Business";
    private const string Supervisor_Job_Battle_TEXT_ID = "Supervisor_Battle";
    private const string LEVEL_UP_PROP_NOT_ENOUGH_TEXT_ID = "Supervisor_LevelUpPropNotEnough";
    private const string LEVEL_UP_PROP_NOT_ENOUGH_DESC_TEXT_ID = "Supervisor_LevelUpPropNotEnoughDesc";


    /// <summary>
    /// Hex colour strings for ColorUtils.HexToColor; only ENOUGH_COLOR is converted here, and
    /// NOT_ENOUGH_COLOR's value is repeated inline in the rich-text tag in RefreshWindow.
    /// </summary>
    private const string ENOUGH_COLOR = "FFFFFF";
    private const string NOT_ENOUGH_COLOR = "FF5050";
    /// <summary>
    /// Two stat values whose difference is at most 0.001 count as unchanged, so that floating-point
    /// noise does not trigger a gain animation.
    /// </summary>
    private const float TOLERANCE = 0.001f;


    /// <summary>
    /// The level-up button art switches between these two sprites depending on how many prop types
    /// the current level costs.
    /// </summary>
    private const string LEVEL_UP_BTN_ICON_PATH = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png";          //升级按钮图片
    private const string CLASS_UP_BTN_ICON_PATH = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn2.png";          //升阶按钮图片

    /// <summary>
    /// Each helper is awaited in turn, so the lists fill in the same order as the children and the
    /// parallel flag and text lists stay aligned.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        supervisorStars ??= new UISupervisorStars();
        // The `??=` guards only create a helper when a field is null; the declarations already
        // create them.
        await supervisorStars.Awake(ui.UISupervisorStars_HorizontalLayoutGroup.gameObject);

        //初始化 对应现阶段属性展示 Icon属性显示 控制类
        supervisorLevelUpIconAttributeList ??= new List<UISupervisorLevelUpIconAttribute>();
        supervisorLevelUpIconAttributePlayAnimList ??= new List<bool>();
        supervisorLevelUpIconAttributeAnimTextList ??= new List<string>();
        // Each child of AttributeGroup becomes one icon-attribute slot with a false flag and an
        // empty text; RefreshWindow writes slots 0, 1 and 2, so this group needs at least three
        // children.
        for (int i = 0; i < ui.AttributeGroup.transform.childCount; i++)
        {
            UISupervisorLevelUpIconAttribute script = new UISupervisorLevelUpIconAttribute();
            await script.Awake(ui.AttributeGroup.transform.GetChild(i).gameObject);
            supervisorLevelUpIconAttributeList.Add(script);
            supervisorLevelUpIconAttributePlayAnimList.Add(false);
            supervisorLevelUpIconAttributeAnimTextList.Add("");
        }

        //初始化 稀有属性展示 普通属性显示 控制类
        supervisorRareAttributeList ??= new List<UISupervisorLevelUpAttribute>();
        supervisorLevelUpAttributePlayAnimList ??= new List<bool>();
        supervisorLevelUpAttributeAnimTextList ??= new List<string>();
        // Same pattern for rare stats; RefreshWindow can fill up to two of these slots and hides
        // the rest.
        for (int i = 0; i < ui.RareStatsGroup.transform.childCount; i++)
        {
            UISupervisorLevelUpAttribute script = new UISupervisorLevelUpAttribute();
            await script.Awake(ui.RareStatsGroup.transform.GetChild(i).gameObject);
            supervisorRareAttributeList.Add(script);
            supervisorLevelUpAttributePlayAnimList.Add(false);
            supervisorLevelUpAttributeAnimTextList.Add("");
        }

        //初始化 技能Slot 控制类
        supervisorSkillSlotList ??= new List<UISupervisorSkillSlot>();
        // One skill-slot helper per child; the number of children caps how many configured skills
        // can be shown.
        for (int i = 0; i < ui.SkillGroup.transform.childCount; i++)
        {
            UISupervisorSkillSlot script = new UISupervisorSkillSlot();
            await script.Awake(ui.SkillGroup.transform.GetChild(i).gameObject);
            supervisorSkillSlotList.Add(script);
        }

        //初始化 升级价格 控制类
        supervisorItemCostList ??= new List<UISupervisorItemCost>();
        // One cost helper per child; RefreshWindow indexes these by cost position, so a level
        // config can list no more cost props than there are children.
        for (int i = 0; i < ui.CostGroup_Image.transform.childCount; i++)
        {
            UISupervisorItemCost script = new UISupervisorItemCost();
            await script.Awake(ui.CostGroup_Image.transform.GetChild(i).gameObject);
            supervisorItemCostList.Add(script);
        }

        //初始化 技能描述界面 控制类
        supervisorSkillDetails ??= new UISupervisorSkillTips();
        // The skill tips panel starts hidden and is shown only by OnSkillTipsClick.
        await supervisorSkillDetails.Awake(ui.UISupervisorSkillTips.gameObject);
        supervisorSkillDetails.SetActivatedState(false);

        // Two buttons share the star-up handler; each listener added here is removed in OnDestroy.
        ui.StarUpBtn_ButtonPress.AddListener(OnClickStarUpBtn);
        ui.LevelUpToStarUpBtn.AddListener(OnClickStarUpBtn);
        ui.LevelUpBtn.AddListener(OnClickLevelUpBtn);
        ui.GoToShopBtn.AddListener(OnClickGoToShopBtn);
        ui.AttributeTipsBtn.AddListener(OnAttributeTipsClick);
        ui.AttributeTipsCloseBtn.AddListener(OnAttributeDetailsCloseClick);
        ui.Job.AddListener(OnJobTipsClick);
        ui.JobTipsCloseBtn.AddListener(OnJobTipsCloseClick);
        ui.CloseBtn.AddListener(OnClickCloseBtn);

        // Calling the close handlers directly makes both tip popups start hidden.
        OnAttributeDetailsCloseClick();
        OnJobTipsCloseClick();
    }

    /// <summary>
    /// Reverses OnAwake: destroys every helper, empties the lists and removes each listener that
    /// OnAwake added.
    /// </summary>
    protected override void OnDestroy()
    {
        supervisorStars?.Destroy();
        supervisorLevelUpIconAttributeList.ForEach(item => item.Destroy());
        supervisorLevelUpIconAttributeList.Clear();
        supervisorRareAttributeList.ForEach(item => item.Destroy());
        supervisorRareAttributeList.Clear();
        supervisorSkillSlotList.ForEach(item => item.Destroy());
        supervisorSkillSlotList.Clear();
        supervisorItemCostList.ForEach(item => item.Destroy());
        supervisorItemCostList.Clear();

        // Clearing the flag and text lists keeps them from holding entries for helpers that no
        // longer exist.
        supervisorLevelUpIconAttributeList.Clear();
        supervisorLevelUpIconAttributeAnimTextList.Clear();
        supervisorLevelUpAttributePlayAnimList.Clear();
        supervisorLevelUpAttributeAnimTextList.Clear();

        ui.StarUpBtn_ButtonPress.RemoveListener(OnClickStarUpBtn);
        ui.LevelUpToStarUpBtn.RemoveListener(OnClickStarUpBtn);
        ui.LevelUpBtn.RemoveListener(OnClickLevelUpBtn);
        ui.GoToShopBtn.RemoveListener(OnClickGoToShopBtn);
        ui.AttributeTipsBtn.RemoveListener(OnAttributeTipsClick);
        ui.AttributeTipsCloseBtn.RemoveListener(OnAttributeDetailsCloseClick);
        ui.Job.RemoveListener(OnJobTipsClick);
        ui.JobTipsCloseBtn.RemoveListener(OnJobTipsCloseClick);
        ui.CloseBtn.RemoveListener(OnClickCloseBtn);
    }

    //刷新整个界面数据
    public  void RefreshWindow(int supervisorId)
    {
        // Recomputes the whole screen from live data and config for one supervisor, and records,
        // for each stat, whether a level-up would change it and by how much. A supervisor the
        // player does not own is shown at level 1 and star 1.
        this.supervisorId = supervisorId;
        bool isHas = GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisorId);
        // Defaults used when the player does not own this supervisor; nextLevel then also stays 1,
        // so no gain is recorded.
        int level = 1;               //玩家拥有的等级
        int nextLevel = 1;
        int star = 1;               //玩家拥有的星级
        if (isHas)
        {
            level = GameEntity.DataCtrl.Supervisor.GetNowLevelById(supervisorId);
            nextLevel = level + 1;
            star = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        }

        //最大等级
        int maxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, star);
        // At the level cap the next level equals the current one, so every gain below is zero and
        // no animation is flagged. Example: level 10 with max 10 gives nextLevel 10.
        nextLevel = Mathf.Min(nextLevel, maxLevel);

        //最大星级
        int maxStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        Data_Supervisor supConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);

        // The star config supplies per-skill levels; the level config supplies the level-up cost
        // lists used in the owned branches.
        Data_SupervisorStar supStarConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId,star);
        Data_SupervisorLevel supLvConfig = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, level);

        //设置升级所需的职员碎片皮肤显示
        string pieceName = GamePropCfgHelper.GetPropName(supConfig.PiecePropId);
        ui.SupervisorName.SetText(pieceName);

        //星级
        supervisorStars.RefreshStars(star, maxStar);
        //等级
        string level_text = $"Lv.{level}/{maxLevel}";
        // Shows the current level against the cap for the current star, for example "Lv.7/20".
        ui.Level.text = level_text;

        //职员头像上方的属性收益
        double cur_income = GameEntity.Supervisor.GetSupervisorIncome(supervisorId, star, level);
        // Each stat is computed for the current and the next level with the same star, so the
        // difference is exactly what one level-up adds.
        double next_income = GameEntity.Supervisor.GetSupervisorIncome(supervisorId, star, nextLevel);
        //职员头像上方的属性攻击
        double cur_attack = GameEntity.Supervisor.GetSupervisorAttack(supervisorId, star, level);
        double next_attack = GameEntity.Supervisor.GetSupervisorAttack(supervisorId, star, nextLevel);
        //职员头像上方的属性生命值
        double cur_health = GameEntity.Supervisor.GetSupervisorHealth(supervisorId, star, level);
        double next_health = GameEntity.Supervisor.GetSupervisorHealth(supervisorId, star, nextLevel);
        //Icon属性都为百分比形式
        int index = 0;
        // Slot 0 shows income as a percentage, slot 1 health and slot 2 attack; this order must
        // match the children of AttributeGroup.
        supervisorLevelUpIconAttributeList[index].RefreshPercentageAttribute(cur_income);
        if (Math.Abs(cur_income - next_income) > TOLERANCE)
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = true;
            double num = next_income - cur_income;
            // Income is a fraction scaled by 100 for display. For example, 0.05 to 0.07 gives a
            // difference of 0.02, which becomes 2 before formatting, shown as "+2%".
            supervisorLevelUpIconAttributeAnimTextList[index] = "+" + (num * 100).ConvertCurrencyFormatDynamic(false, true) + "%";
        }
        else
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = false;
            supervisorLevelUpIconAttributeAnimTextList[index] = "";
        }

        index++;
        // Health and attack gains are shown as plain numbers, with no percentage scaling.
        supervisorLevelUpIconAttributeList[index].RefreshAttribute(cur_health);
        if (Math.Abs(cur_health - next_health) > TOLERANCE)
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = true;
            double num = next_health - cur_health;
            supervisorLevelUpIconAttributeAnimTextList[index] = "+" + num.ConvertCurrencyFormatDynamic(false, true);
        }
        else
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = false;
            supervisorLevelUpIconAttributeAnimTextList[index] = "";
        }

        index++;
        supervisorLevelUpIconAttributeList[index].RefreshAttribute(cur_attack);
        if (Math.Abs(cur_attack - next_attack) > TOLERANCE)
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = true;
            double num = next_attack - cur_attack;
            supervisorLevelUpIconAttributeAnimTextList[index] = "+" + num.ConvertCurrencyFormatDynamic(false, true);
        }
        else
        {
            supervisorLevelUpIconAttributePlayAnimList[index] = false;
            supervisorLevelUpIconAttributeAnimTextList[index] = "";
        }

        //属性
        double cur_num_1 = SupervisorConfigHelper.GetSupervisorOwnedHealth(supervisorId, star, level);
        double cur_num_2 = SupervisorConfigHelper.GetSupervisorOwnedAttack(supervisorId, star, level);
        double next_num_1 = SupervisorConfigHelper.GetSupervisorOwnedHealth(supervisorId, star, nextLevel);
        double next_num_2 = SupervisorConfigHelper.GetSupervisorOwnedAttack(supervisorId, star, nextLevel);

        int idx = 0;
        // Only non-zero stats take a slot, and idx advances only when one is used. If health is 0
        // and attack is 30, attack fills slot 0 and every slot from 1 up is hidden.
        if (cur_num_1 != 0)
        {
            supervisorRareAttributeList[idx].SetActivatedState(true);
            supervisorRareAttributeList[idx].RefreshAttribute(HEALTH_TEXT_ID, cur_num_1);

            if (Math.Abs(cur_num_1 - next_num_1) > TOLERANCE)
            {
                supervisorLevelUpAttributePlayAnimList[idx] = true;
                double num = next_num_1 - cur_num_1;
                supervisorLevelUpAttributeAnimTextList[idx] = "+" + num.ConvertCurrencyFormatDynamic(false, true);
            }
            else
            {
                supervisorLevelUpAttributePlayAnimList[idx] = false;
                supervisorLevelUpAttributeAnimTextList[idx] = "";
            }

            idx++;
        }

        // Needs a second rare slot when health has already taken slot 0.
        if (cur_num_2 != 0)
        {
            supervisorRareAttributeList[idx].SetActivatedState(true);
            supervisorRareAttributeList[idx].RefreshAttribute(ATTACK_TEXT_ID, cur_num_2);

            if (Math.Abs(cur_num_2 - next_num_2) > TOLERANCE)
            {
                supervisorLevelUpAttributePlayAnimList[idx] = true;
                double num = next_num_2 - cur_num_2;
                supervisorLevelUpAttributeAnimTextList[idx] = "+" + num.ConvertCurrencyFormatDynamic(false, true);
            }
            else
            {
                supervisorLevelUpAttributePlayAnimList[idx] = false;
                supervisorLevelUpAttributeAnimTextList[idx] = "";
            }

            idx++;
        }

        // Hides slots left over from stats that are zero now or from a supervisor shown earlier.
        for (int i = idx; i < supervisorRareAttributeList.Count; i++)
        {
            supervisorRareAttributeList[i].SetActivatedState(false);
        }

        //Skill
        int idx1 = 0;
        // Skills, SubSkills and the star config's SkillLevel are read by the same index i, so the
        // latter two must have at least Skills.Length entries.
        for (int i = 0; i < supConfig.Skills.Length; i++)
        {
            int sid = supConfig.Skills[i];
            int subId = supConfig.SubSkills[i];
            int lv = supStarConfig.SkillLevel[i];

            supervisorSkillSlotList[idx1].RefreshSkillWithLevel(sid, subId, lv);
            // The callback receives the config index i, and OnSkillTipsClick passes it to the tips
            // panel as the skill slot index.
            supervisorSkillSlotList[idx1].SetCallBack(i, OnSkillTipsClick);
            supervisorSkillSlotList[idx1].SetActivatedState(true);

            idx1++;
        }
        // Hides slots beyond this supervisor's skill count.
        for (int i = idx1; i < supervisorSkillSlotList.Count; i++)
        {
            supervisorSkillSlotList[i].SetActivatedState(false);
        }

        //职员半身图
        string charPath = RoleCfgHelper.GetRolePicturePath(SupervisorConfigHelper.GetAppearanceIdById(supervisorId));
        // If the picture path is empty, the image component is disabled rather than left showing a
        // previous sprite.
        if (!string.IsNullOrEmpty(charPath))
        {
            ui.Character_Image.enabled = true;
            ui.Character_Image.SetSpritePath(charPath);
        }
        else
        {
            ui.Character_Image.enabled = false;
        }

        //工作类型
        string jobType = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
        // The job icon sits on the same object as the Job button, which opens the job tips.
        ui.Job.GetComponent<Image>().SetSpritePath(jobType);

        //已经拥有
        if (isHas)
        {
            // An owned supervisor always shows the star-up button; the four branches below differ
            // only in the level-up controls and the cost.
            ui.StarUpBtn_ButtonPress.gameObject.SetActive(true);
            ui.GoToShopBtn.gameObject.SetActive(false);

            //升级按钮 升阶按钮 没有东西可升级
            if (level >= maxLevel && star >= maxStar)
            {
                // Both level and star are capped, so only the max-level marker stays visible and
                // no cost is shown.
                ui.LevelUpBtn.gameObject.SetActive(false);
                ui.StarUpRedDot.gameObject.SetActive(false);
                ui.MaxLevel.gameObject.SetActive(true);
                ui.LevelUpToStarUpBtn.gameObject.SetActive(false);

                ui.CostGroup_Image.gameObject.SetActive(false);
            }
            //升阶按钮
            else if(level >=maxLevel && star < maxStar)
            {
                // The level is capped but the star is not, so the level-up button is replaced by a
                // star-up shortcut, and both red dots follow IsCanStarUp.
                ui.LevelUpBtn.gameObject.SetActive(false);
                ui.LevelUpToStarUpBtn.gameObject.SetActive(true);
                ui.MaxLevel.gameObject.SetActive(false);
                var canStarUp = GameEntity.Supervisor.IsCanStarUp(supervisorId);
                ui.StarUpRedDot.gameObject.SetActive(canStarUp);
                ui.LevelUpToStarUpRedDot.gameObject.SetActive(canStarUp);

                ui.CostGroup_Image.gameObject.SetActive(false);
            }
            //升级按钮
            else if(level < maxLevel && star >= maxStar)
            {
                // The star is capped but the level is not: a level-up with cost is shown, and the
                // star-up red dot is forced off.
                ui.LevelUpBtn.gameObject.SetActive(true);
                ui.LevelUpToStarUpBtn.gameObject.SetActive(false);
                ui.MaxLevel.gameObject.SetActive(false);
                var canLevelUp = GameEntity.Supervisor.IsCanLevelUp(supervisorId);
                ui.LevelUpRedDot.gameObject.SetActive(canLevelUp);
                ui.StarUpRedDot.gameObject.SetActive(false);

                //升级价格
                ui.CostGroup_Image.gameObject.SetActive(true);
                // Every cost helper is hidden first, then only the first LevelUpPropIds.Length
                // helpers are filled, so extra helpers from a costlier level stay hidden.
                supervisorItemCostList.ForEach(item => item.SetActivatedState(false));
                for (int i = 0; i < supLvConfig.LevelUpPropIds.Length; i++)
                {
                    int costId = supLvConfig.LevelUpPropIds[i];
                    double costCount = supLvConfig.LevelUpPropNums[i];
                    supervisorItemCostList[i].RefreshCostWithIcon(costId, costCount);
                    supervisorItemCostList[i].SetActivatedState(true);
                }


                // The button art depends on the number of cost prop types. One type, or none, uses
                // the level-up sprite and text; two or more use the class-up sprite and text.
                if (supLvConfig.LevelUpPropIds.Length <= 1) //一种道具（信）可升级
                {
                    ui.LevelUpAble.SetSpritePath(LEVEL_UP_BTN_ICON_PATH);
                    ui.LevelUpText.SetTextID(LEVEL_UP_TEXT_ID);
                }
                else //两种道具（信，爱心）可升阶
                {
                    ui.LevelUpAble.SetSpritePath(CLASS_UP_BTN_ICON_PATH);
                    ui.LevelUpText.SetTextID(CLASS_UP_TEXT_ID);
                }
            }
            else
            {
                // Neither level nor star is capped: it matches the previous branch, except that
                // the star-up red dot follows IsCanStarUp.
                ui.LevelUpBtn.gameObject.SetActive(true);
                ui.LevelUpToStarUpBtn.gameObject.SetActive(false);
                ui.MaxLevel.gameObject.SetActive(false);
                var canLevelUp = GameEntity.Supervisor.IsCanLevelUp(supervisorId);
                ui.LevelUpRedDot.gameObject.SetActive(canLevelUp);
                var canStarUp = GameEntity.Supervisor.IsCanStarUp(supervisorId);
                ui.StarUpRedDot.gameObject.SetActive(canStarUp);

                //升级价格
                ui.CostGroup_Image.gameObject.SetActive(true);
                supervisorItemCostList.ForEach(item => item.SetActivatedState(false));
                for (int i = 0; i < supLvConfig.LevelUpPropIds.Length; i++)
                {
                    int costId = supLvConfig.LevelUpPropIds[i];
                    double costCount = supLvConfig.LevelUpPropNums[i];
                    supervisorItemCostList[i].RefreshCostWithIcon(costId, costCount);
                    supervisorItemCostList[i].SetActivatedState(true);
                }

                if (supLvConfig.LevelUpPropIds.Length <= 1) //一种道具（信）可升级
                {
                    ui.LevelUpAble.SetSpritePath(LEVEL_UP_BTN_ICON_PATH);
                    ui.LevelUpText.SetTextID(LEVEL_UP_TEXT_ID);
                }
                else //两种道具（信，爱心）可升阶
                {
                    ui.LevelUpAble.SetSpritePath(CLASS_UP_BTN_ICON_PATH);
                    ui.LevelUpText.SetTextID(CLASS_UP_TEXT_ID);
                }
                
            }

        }
        else
        {
            // For a supervisor the player does not own, all progression controls are hidden and
            // only the shop button is offered.
            ui.StarUpBtn_ButtonPress.gameObject.SetActive(false);
            ui.LevelUpBtn.gameObject.SetActive(false);
            ui.CostGroup_Image.gameObject.SetActive(false);
            ui.LevelUpToStarUpBtn.gameObject.SetActive(false);

            ui.GoToShopBtn.gameObject.SetActive(true);
        }

        //Piece
        ui.PieceIconBg.SetSpritePath(SupervisorConfigHelper.GetSupervisorHeadQualityBgById(supervisorId));
        string headPath = SupervisorConfigHelper.GetAvatarPathById(supervisorId);
        ui.PieceHead.SetSpritePath(headPath);
        
        if (isHas)
        {
            // For an owned supervisor the piece count is shown alone, in the white ENOUGH_COLOR.
            double num = GameEntity.BackpackCtrl.GetPropsCount(supConfig.PiecePropId);
            ui.PieceNum.SetCurrencyCountText(num);
            ui.PieceNum.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
        }
        else
        {
            // For a supervisor the player does not own, the count is shown against the number
            // needed to unlock.
            double has = GameEntity.BackpackCtrl.GetPropsCount(supConfig.PiecePropId);
            int need = supConfig.CountToUnlock;
            string hasStr = has.ConvertCurrencyFormatDynamic(false, true);
            string needStr = ((double)need).ConvertCurrencyFormatDynamic(false, true);

            // The owned amount is wrapped in the same red hex as NOT_ENOUGH_COLOR. For example, 3
            // owned of 10 needed gives "<color=#FF5050>3</color>/10", with each number first
            // passed through ConvertCurrencyFormatDynamic.
            string text = $"<color=#FF5050>{hasStr}</color>/{needStr}";
            ui.PieceNum.SetText(text);
        }


        //表头特效
        SupervisorQualityColors colorData = SupervisorConfigHelper.GetSupervisorQualityColors(supervisorId);
        // The quality colour set gives hex strings for the header gradient, the title backgrounds,
        // the title text, the rare-stat labels and the divider lines.
        ui.QualityBG_UIGradient.SetGradientColor(ColorUtils.HexToColor(colorData.GradientColor1), ColorUtils.HexToColor(colorData.GradientColor2));
        ui.AttributeTitleBG.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleColor));
        ui.AttributeTitleText.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleTextColor));
        ui.AttributeTitleBG2.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleColor));
        ui.AttributeTitleText2.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleTextColor));
        ui.AttributeLineText.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateTitleColor));
        ui.AttributeLineText2.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateTitleColor));

        //稀有属性的value字体颜色，如哪个模板的字体颜色并不一致
        for (int i = 0; i < supervisorRareAttributeList.Count; i++)
        {
            // Every rare-stat slot, hidden or not, gets the quality's value colour, so a slot that
            // reappears later already matches.
            supervisorRareAttributeList[i].SetQualityColor(ColorUtils.HexToColor(colorData.AttributeValueTypeColor));
        }
        ui.SkillTitleBG.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleColor));
        ui.SkillTitleText.SetColor(ColorUtils.HexToColor(colorData.AttributeTitleTextColor));
        ui.AttributeLine1.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateLineColor));
        ui.AttributeLine2.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateLineColor));
        ui.AttributeLine12.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateLineColor));
        ui.AttributeLine22.SetColor(ColorUtils.HexToColor(colorData.AttributeRareStateLineColor));
    }

    //点击星级按钮
    private void OnClickStarUpBtn()
    {
        // The star-up window is given the stored supervisor id through its open callback, and then
        // this window closes itself.
        GameEntity.UICtrl.OpenWindow<UISupervisorStarUpWindow>(win => { win.RefreshWindow(supervisorId); });
        OnClickCloseBtn();
    }

    //点击升级按钮
    private void OnClickLevelUpBtn()
    {
        // Reads the live level and star instead of values cached at refresh, and returns early at
        // the cap even if the button is still visible.
        int nowLevel = GameEntity.DataCtrl.Supervisor.GetNowLevelById(supervisorId);
        int nowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        int maxLevel = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, nowStar);
        if (nowLevel >= maxLevel)
        {
            return;
        }
        //看升级道具数量够不够
        if (!GameEntity.Supervisor.HasEnoughLevelUpProp(supervisorId, out var neededPropList))
        {
            // 职员碎片组合包是否播放过
            bool isPiecePropPackEntryAvailable = GameEntity.DataCtrl.Supervisor.IsPiecePropPackEntryAvailable();

            // 职员碎片数量 
            int highPropId = SupervisorConfigHelper.GetLevelUpSuperPropId();
            int lowPropId = SupervisorConfigHelper.GetLevelUpCommonPropId();
            // neededPropList pairs a prop id (Item1) with an amount (Item2); the two amounts are
            // picked out by the super and common level-up prop ids.
            double noHighPropCountDouble = neededPropList.FirstOrDefault(x => x.Item1 == highPropId).Item2;
            // 粘合剂数量
            double noLowPropCount = neededPropList.FirstOrDefault(x => x.Item1 == lowPropId).Item2;
            // 计算打包用的等级
            int piecePackLevel = SupervisorConfigHelper.CalculateLevelStarUpPackLevel(
                supervisorId, 0, noLowPropCount, noHighPropCountDouble);
            // The branches below are chosen by the Item2 amount found for the super prop id and by
            // the pack state stored in the supervisor data.
            int piecePropId = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).PiecePropId;
            // Zero or less for the super prop sends the player to the not-enough window with only
            // the common-prop amount.
            if (noHighPropCountDouble <= 0)
            {
                GameEntity.UICtrl.OpenWindow<UISupervisorLevelUpPropNotEnoughWindow>(win =>
                {
                    win.Refresh(noLowPropCount);
                });
            }
            else if (isPiecePropPackEntryAvailable && piecePropId != GameEntity.DataCtrl.Supervisor.GetPiecePropPackPieceId())
            {
                // If a pack entry is available and its stored piece id is not this supervisor's
                // piece, the player is sent to the day/week shop instead of the pack.
                GameEntity.Supervisor.JumpToDayWeekShop();
            }
            else
            {
                // Otherwise the pack level and the piece id are saved before the pack window
                // opens.
                GameEntity.DataCtrl.Supervisor.SetPiecePropPackLevel(supervisorId, piecePackLevel);
                GameEntity.DataCtrl.Supervisor.SetPiecePropPackPiecePropId(piecePropId);
                GameEntity.UICtrl.OpenWindow<UISupervisorPiecePackWindow>();
            }
            return;
        }

        // On success the order is: sound, level-up, animation, floating texts, and then the
        // refresh.
        GameEntity.AudioCtrl.PlayAudio2D(162);
        //可以升级的情况下
        GameEntity.Supervisor.LevelUpSupervisor(supervisorId);
        PlayLevelUpAnim();
        // The texts played here were computed by the previous RefreshWindow for the
        // current-to-next step; calling RefreshWindow first would replace them with the gain for
        // the level after.
        for (int i = 0; i < supervisorLevelUpIconAttributeList.Count; i++)
        {
            if (supervisorLevelUpIconAttributePlayAnimList[i])
            {
                supervisorLevelUpIconAttributeList[i].PlayTextAnim(supervisorLevelUpIconAttributeAnimTextList[i]);
            }
        }
        for (int i = 0; i < supervisorRareAttributeList.Count; i++)
        {
            if (supervisorLevelUpAttributePlayAnimList[i])
            {
                supervisorRareAttributeList[i].PlayTextAnim(supervisorLevelUpAttributeAnimTextList[i]);
            }
        }
        // Rebuilds the screen at the new level, which also records the gains for the next
        // level-up.
        RefreshWindow(supervisorId);
    }

    /// <summary>
    /// Plays the "start" animation on track 0 without looping.
    /// </summary>
    private void PlayLevelUpAnim()
    {
        //升级成功动画
        ui.LevelUpAnim.Play("start",0,false);
    }

    //点击去补给商店btn
    private void OnClickGoToShopBtn()
    {
        // The store window is looked up after the jump, so the finger hint depends on
        // JumpToDrawShop having opened it by then.
        GameEntity.Supervisor.JumpToDrawShop();

        var num = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        // The finger hint is chosen by the supervisor's quality from config.
        GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>().ShowSupervisorStoreFinger(num.Quality);
    }

    //属性按钮点击事件
    private void OnAttributeTipsClick()
    {
        ui.AttributeTips.SetActive(true);
    }

    private void OnAttributeDetailsCloseClick()
    {
        ui.AttributeTips.SetActive(false);
    }

    //工作类型按钮点击事件
    private void OnJobTipsClick()
    {
        ui.JobTips.SetActive(true);
        Data_Supervisor supConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        // The tip text depends on the configured job type.
        switch (supConfig.Job)
        {
            case JobType.Business:
                ui.JobTipsText.SetTextID(Supervisor_Job_Business_TEXT_ID);
                break;
            case JobType.Battle:
                ui.JobTipsText.SetTextID(Supervisor_Job_Battle_TEXT_ID);
                break;
            // Any job type other than Business or Battle falls back to the business text.
            default:
                ui.JobTipsText.SetTextID(Supervisor_Job_Business_TEXT_ID);
                break;
        }
    }

    private void OnJobTipsCloseClick()
    {
        ui.JobTips.SetActive(false);
    }

    //点击技能slot时出现
    private void OnSkillTipsClick(int skillSlotIndex)
    {
        // The panel is shown before it is refreshed with the stored supervisor id and the config
        // index passed in by the slot callback.
        supervisorSkillDetails.SetActivatedState(true);
        supervisorSkillDetails.Refresh(supervisorId, skillSlotIndex);
    }

    //关闭按钮
    private void OnClickCloseBtn()
    {
        // Closes this window by its type through the UI controller.
        GameEntity.UICtrl.CloseWindow<UISupervisorLevelUpWindow>();
    }


    //监听相关的数据发生了改变
    [EventBinding(nameof(GameEventDefines.Supervisor_LevelUp))]
    [EventBinding(nameof(GameEventDefines.Supervisor_StarUp))]
    [EventBinding(nameof(GameEventDefines.Supervisor_Piece_Change))]
    private void DataChanged(BaseEventArgs args)
    {
        // Level, star and piece events all rebuild the screen with the id stored by the last
        // RefreshWindow.
        RefreshWindow(supervisorId);
    }

    /// <summary>
    /// Prop-count events are filtered here, so that changes to unrelated props do not rebuild the
    /// screen.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.Event_GamePropsNumChanged))]
    private void OnCostPropCountChanged(BaseEventArgs args)
    {
        int costId = SupervisorConfigHelper.GetLevelUpCommonPropId();
        int levelUpId = SupervisorConfigHelper.GetLevelUpSuperPropId();
        // Only arguments of the EventArgsThree<int, bool, double> shape are checked; param1 is
        // compared as the changed prop id.
        if (args is EventArgsThree<int, bool, double> data)
        {
            // A refresh runs only for the common or the super level-up prop, which are the ones
            // that decide the cost and the red dots.
            if (data.param1 == costId || data.param1 == levelUpId)
            {
                RefreshWindow(supervisorId);
            }
        }
    }
}
