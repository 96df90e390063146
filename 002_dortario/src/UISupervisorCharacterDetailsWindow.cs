/*
 * Shows one supervisor's detail card: name, stars, level, base stats, rare bonuses, skills,
 * portrait, job and piece count, all tinted with that supervisor's quality colours. OnAwake wraps
 * each prefab child in a helper object, keeps those helpers in lists and registers the button
 * listeners. OnDestroy destroys the helpers and removes the same listeners. Callers then use
 * RefreshWindowWithoutBack or RefreshWindowWithBack to fill the card from player data and config.
 * The tip buttons and skill slots later read the stored supervisorId, so they always describe the
 * supervisor shown by the last refresh.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(280)]
public class UISupervisorCharacterDetailsWindow : UIWindow
{
    /// <summary>
    /// Generated view component holding the prefab references; every method here reaches the scene
    /// objects through it.
    /// </summary>
    [UIViewBinding] private uiUISupervisorCharacterDetailsWindow ui;
    /// <summary>
    /// Window reopened by its type when this one closes; null means the close button only closes.
    /// Every refresh resets it, and only RefreshWindowWithBack sets it again.
    /// </summary>
    private UIWindow backWindow;
    /// <summary>
    /// Supervisor shown by the last refresh; the job tip and skill tip clicks read config with this
    /// id.
    /// </summary>
    private int supervisorId;
    /// <summary>
    /// Text IDs passed with the value to a rare-attribute slot, so the row shows which stat the
    /// bonus is for.
    /// </summary>
    private const string ATTACK_TEXT_ID = "Battle_Attribute_2";
    private const string HEALTH_TEXT_ID = "Battle_Attribute_1";
    /// <summary>
    /// Text IDs chosen in OnJobTipsClick from the supervisor's JobType.
    /// </summary>
    private const string Supervisor_Job_Business_TEXT_ID = "Supervisor_Business";
    private const string Supervisor_Job_Battle_TEXT_ID = "Supervisor_Battle";
    /// <summary>
    /// Hex colours written without '#': HexToColor takes them as they are, and the rich-text colour
    /// tag adds its own '#'.
    /// </summary>
    private const string ENOUGH_COLOR = "FFFFFF";
    private const string NOT_ENOUGH_COLOR = "FF5050";

    /// <summary>
    /// Helper wrappers, one per prefab child; OnAwake creates and awakes them and OnDestroy
    /// destroys them.
    /// </summary>
    private UISupervisorStars supervisorStars = new UISupervisorStars();
    private List<UISupervisorLevelUpIconAttribute> supervisorLevelUpIconAttributeList = new List<UISupervisorLevelUpIconAttribute>();
    private List<UISupervisorLevelUpAttribute> supervisorRareAttributeList = new List<UISupervisorLevelUpAttribute>();
    private List<UISupervisorSkillSlot> supervisorSkillSlotList = new List<UISupervisorSkillSlot>();
    private List<UISupervisorItemCost> supervisorItemCostList = new List<UISupervisorItemCost>();
    private UISupervisorSkillTips supervisorSkillDetails = new UISupervisorSkillTips();

    protected override async ETTask OnAwake()
    {
        //星级
        if (supervisorStars == null)
        {
            supervisorStars = new UISupervisorStars();
        }
        // Each helper is awaited in turn, so the window finishes awaking only after every child
        // view is ready.
        await supervisorStars.Awake(ui.UISupervisorStars_HorizontalLayoutGroup.gameObject);
        //升级图标属性列表
        if (supervisorLevelUpIconAttributeList == null)
        {
            supervisorLevelUpIconAttributeList = new List<UISupervisorLevelUpIconAttribute>();
        }
        // One helper per existing child of AttributeGroup; the refresh writes indices 0, 1 and 2,
        // so the group needs at least three children.
        for (var i = 0; i < ui.AttributeGroup.transform.childCount; i++)
        {
            var supervisorLevelUpIconAttribute = new UISupervisorLevelUpIconAttribute();
            await supervisorLevelUpIconAttribute.Awake(ui.AttributeGroup.transform.GetChild(i).gameObject);
            supervisorLevelUpIconAttributeList.Add(supervisorLevelUpIconAttribute);
        }
        //稀有属性列表
        if (supervisorRareAttributeList == null)
        {
            supervisorRareAttributeList = new List<UISupervisorLevelUpAttribute>();
        }
        // Rare slots are filled from index 0 upward and the rest are hidden, so the number of
        // children caps how many bonuses can show; the refresh uses up to two.
        for (int i = 0; i < ui.RareStatsGroup.transform.childCount; i++)
        {
            var supervisorRareAttribute = new UISupervisorLevelUpAttribute();
            await supervisorRareAttribute.Awake(ui.RareStatsGroup.transform.GetChild(i).gameObject);
            supervisorRareAttributeList.Add(supervisorRareAttribute);
        }
        //技能列表
        if (supervisorSkillSlotList == null)
        {
            supervisorSkillSlotList = new List<UISupervisorSkillSlot>();
        }
        // The slot count must be at least the length of the config's Skills array, or the refresh
        // indexes past the end of the list.
        for (var i = 0; i < ui.SkillGroup.transform.childCount; i++)
        {
            var supervisorSkillSlot = new UISupervisorSkillSlot();
            await supervisorSkillSlot.Awake(ui.SkillGroup.transform.GetChild(i).gameObject);
            supervisorSkillSlotList.Add(supervisorSkillSlot);
        }
        if (supervisorSkillDetails == null)
        {
            supervisorSkillDetails = new UISupervisorSkillTips();
        }
        // The skill tip panel starts hidden and is shown only through OnSkillTipsClick.
        await supervisorSkillDetails.Awake(ui.UISupervisorSkillTips.gameObject);
        supervisorSkillDetails.SetActivatedState(false);
        //消耗
        if (supervisorItemCostList == null)
        {
            supervisorItemCostList = new List<UISupervisorItemCost>();
        }

        // Each listener added here is removed in OnDestroy with the same method group, so the two
        // blocks must change together.
        ui.AttributeTipsBtn.AddListener(OnAttributeTipsClick);
        ui.AttributeTipsCloseBtn.AddListener(OnAttributeDetailsCloseClick);
        ui.Job.AddListener(OnJobTipsClick);
        ui.JobTipsCloseBtn.AddListener(OnJobTipsCloseClick);
        ui.CloseBtn.AddListener(OnClickCloseBtn);

        // Calls the close handlers directly so the window opens with both tip panels hidden.
        OnAttributeDetailsCloseClick();
        OnJobTipsCloseClick();

    }

    protected override void OnDestroy()
    {
        supervisorStars.Destroy();
        //升级图标属性列表
        supervisorLevelUpIconAttributeList.ForEach(item => { item.Destroy(); });
        supervisorLevelUpIconAttributeList.Clear();
        //稀有属性列表
        supervisorRareAttributeList.ForEach(item => { item.Destroy(); });
        supervisorRareAttributeList.Clear();
        //技能详情
        supervisorSkillSlotList.ForEach(item => { item.Destroy(); });
        supervisorSkillSlotList.Clear();
        //升级消耗
        supervisorItemCostList.ForEach(item => { item.Destroy(); });
        supervisorItemCostList.Clear();

        ui.AttributeTipsBtn.RemoveListener(OnAttributeTipsClick);
        ui.AttributeTipsCloseBtn.RemoveListener(OnAttributeDetailsCloseClick);
        ui.Job.RemoveListener(OnJobTipsClick);
        ui.JobTipsCloseBtn.RemoveListener(OnJobTipsCloseClick);
        ui.CloseBtn.RemoveListener(OnClickCloseBtn);

    }

    /// <summary>
    /// Fills every section of the card. It indexes the helper lists, so OnAwake must have run
    /// first. An unowned supervisor is shown with level 1 and star 1 values.
    /// </summary>
    public void RefreshWindowWithoutBack(int supervisorId)
    {
        // Clears backWindow first; RefreshWindowWithBack relies on this and sets it only after
        // this call returns.
        backWindow = null;
        this.supervisorId = supervisorId;
        bool hasSupervisor = GameEntity.DataCtrl.Supervisor.HasSupervisor(supervisorId);
        // Defaults used when the player does not own the supervisor: level 1, next level 1 and
        // star 1.
        int supervisorLevel = 1;
        int nextLevel = 1;
        int nowSupervisorStar = 1;
        if (hasSupervisor)
        {
            supervisorLevel = GameEntity.DataCtrl.Supervisor.GetNowLevelById(supervisorId);
            nextLevel = supervisorLevel + 1;
            nowSupervisorStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        }
        int nowSupervisorStarMaxLeve = SupervisorConfigHelper.GetSupervisorMaxLevelById(supervisorId, nowSupervisorStar);
        // Clamps the next level to the current star's cap. Example: level 10 with a cap of 10
        // gives next 11, which is clamped to 10.
        nextLevel = Mathf.Min(nextLevel, nowSupervisorStarMaxLeve);
        int maxSupervisorStar = SupervisorConfigHelper.GetSupervisorMaxStarById(supervisorId);
        var supervisorConfig = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
        var supervisorStarConfig = SupervisorConfigHelper.GetSupervisorStarConfig(supervisorId, nowSupervisorStar);
        var supervisorLevelConfig = SupervisorConfigHelper.GetSupervisorLevelConfig(supervisorId, supervisorLevel);
        string name = GamePropCfgHelper.GetPropName(supervisorConfig.PiecePropId);
        ui.SupervisorName.SetText(name);
        supervisorStars.RefreshStars(nowSupervisorStar, maxSupervisorStar);
        // Shows the current level over the cap for the current star, for example "Lv.3/20".
        string levelString = $"Lv.{supervisorLevel}/{nowSupervisorStarMaxLeve}";
        ui.Level.text = levelString;
        //收益
        double nowSupervisorIncome = GameEntity.Supervisor.GetSupervisorIncome(supervisorId, nowSupervisorStar, supervisorLevel);
        //攻击力
        double nowSupervisorAttack = GameEntity.Supervisor.GetSupervisorAttack(supervisorId, nowSupervisorStar, supervisorLevel);
        //升级基础属性
        double nowSupervisorHealth = GameEntity.Supervisor.GetSupervisorHealth(supervisorId, nowSupervisorStar, supervisorLevel);
        var nextLevelSupervisorHealth = GameEntity.Supervisor.GetSupervisorHealth(supervisorId, nowSupervisorStar, nextLevel);
        // Slot order is fixed: 0 is income, shown as a percentage, 1 is health and 2 is attack.
        int i = 0;
        supervisorLevelUpIconAttributeList[i].RefreshPercentageAttribute(nowSupervisorIncome);
        i++;
        supervisorLevelUpIconAttributeList[i].RefreshAttribute(nowSupervisorHealth);
        i++;
        supervisorLevelUpIconAttributeList[i].RefreshAttribute(nowSupervisorAttack);
        //拥有的稀有属性加成
        double ownedHealth = SupervisorConfigHelper.GetSupervisorOwnedHealth(supervisorId, nowSupervisorStar, supervisorLevel);
        double ownedAttackPower = SupervisorConfigHelper.GetSupervisorOwnedAttack(supervisorId, nowSupervisorStar, supervisorLevel);
        // Non-zero bonuses are packed from slot 0. Example: health 0 and attack 5 puts attack in
        // slot 0 and hides every slot after it.
        int index = 0;
        if (ownedHealth != 0)
        {
            supervisorRareAttributeList[index].SetActivatedState(true);
            supervisorRareAttributeList[index].RefreshAttribute(HEALTH_TEXT_ID, ownedHealth);
            index++;
        }
        if (ownedAttackPower != 0)
        {
            supervisorRareAttributeList[index].SetActivatedState(true);
            supervisorRareAttributeList[index].RefreshAttribute(ATTACK_TEXT_ID, ownedAttackPower);
            index++;
        }

        for (int i1 = index; i1 < supervisorRareAttributeList.Count; i1++)
        {
            supervisorRareAttributeList[i1].SetActivatedState(false);
        }
        //技能
        index = 0;
        // Skills, SubSkills and the star config's SkillLevel are read with the same index s, so
        // the last two must be at least as long as Skills.
        for (int s = 0; s < supervisorConfig.Skills.Length; s++)
        {
            int skillId = supervisorConfig.Skills[s];
            int skillTableId = supervisorConfig.SubSkills[s];
            int level = supervisorStarConfig.SkillLevel[s];
            supervisorSkillSlotList[index].RefreshSkillWithLevel(skillId, skillTableId, level);
            // The slot stores s and passes it back on click, so OnSkillTipsClick receives the
            // config skill index.
            supervisorSkillSlotList[index].SetCallBack(s, OnSkillTipsClick);
            supervisorSkillSlotList[index].SetActivatedState(true);
            index++;
        }
        for (int i1 = index; i1 < supervisorSkillSlotList.Count; i1++)
        {
            supervisorSkillSlotList[i1].SetActivatedState(false);
        }
        string spirte = RoleCfgHelper.GetRolePicturePath(SupervisorConfigHelper.GetAppearanceIdById(supervisorId));
        // An empty or null portrait path disables the Image rather than leaving the last
        // supervisor's picture on screen.
        if (!string.IsNullOrEmpty(spirte))
        {
            ui.Character.enabled = true;
            ui.Character.SetSpritePath(spirte);
        }
        else
        {
            ui.Character.enabled = false;
        }
        string spirte2 = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
        // The Job button's own Image shows the job icon.
        ui.Job.GetComponent<Image>().SetSpritePath(spirte2);
        ui.PieceIconBg.SetSpritePath(SupervisorConfigHelper.GetSupervisorHeadQualityBgById(supervisorId));
        var spirte1 = SupervisorConfigHelper.GetAvatarPathById(supervisorId);
        ui.PieceHead.SetSpritePath(spirte1);
        // When owned, only the piece count is shown, in white. When not owned, the count is
        // "owned/needed" with the owned part wrapped in a rich-text colour tag.
        if (hasSupervisor == true)
        {
            double targetNum = GameEntity.BackpackCtrl.GetPropsCount(supervisorConfig.PiecePropId);
            ui.PieceNum.SetCurrencyCountText(targetNum, "");
            ui.PieceNum.SetColor(ColorUtils.HexToColor(ENOUGH_COLOR));
        }
        else
        {
            double ownedNum = GameEntity.BackpackCtrl.GetPropsCount(supervisorConfig.PiecePropId);
            int neededNum = supervisorConfig.CountToUnlock;
            var numString1 = UnitUtils.ConvertCurrencyFormatDynamic(ownedNum);
            var numString2 = UnitUtils.ConvertCurrencyFormatDynamic(neededNum);
            string text = $"<color=#{NOT_ENOUGH_COLOR}>{numString1}</color>/{numString2}";
            ui.PieceNum.SetText(text);
        }

        // One quality colour set drives the gradient background and every title, line and value
        // colour below.
        var cardColor = SupervisorConfigHelper.GetSupervisorQualityColors(supervisorId);
        ui.QualityBG_UIGradient.SetGradientColor(
            ColorUtils.HexToColor(cardColor.GradientColor1),
            ColorUtils.HexToColor(cardColor.GradientColor2));
        ui.AttributeTitleBG.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleColor));
        ui.AttributeTitleText.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleTextColor));
        ui.AttributeTitleBG2.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleColor));
        ui.AttributeTitleText2.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleTextColor));
        ui.AttributeLineText.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateTitleColor));
        ui.AttributeLineText2.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateTitleColor));
        // Every rare slot is tinted, hidden ones included, so a slot shown by a later refresh
        // already has this quality's colour.
        for (var j = 0; j < supervisorRareAttributeList.Count; j++)
        {
            supervisorRareAttributeList[j].SetQualityColor(ColorUtils.HexToColor(cardColor.AttributeValueTypeColor));
        }
        ui.SkillTitleBG.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleColor));
        ui.SkillTitleText.SetColor(ColorUtils.HexToColor(cardColor.AttributeTitleTextColor));
        ui.AttributeLine1.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateLineColor));
        ui.AttributeLine2.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateLineColor));
        ui.AttributeLine12.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateLineColor));
        ui.AttributeLine22.SetColor(ColorUtils.HexToColor(cardColor.AttributeRareStateLineColor));
    }
    /// <summary>
    /// The order matters: RefreshWindowWithoutBack nulls backWindow, so assigning it before the
    /// call would lose it.
    /// </summary>
    public void RefreshWindowWithBack(int supervisorId, UIWindow window)
    {
        RefreshWindowWithoutBack(supervisorId);
        backWindow = window;
    }

    void OnAttributeTipsClick()
    {
        ui.AttributeTips.SetActive(true);
    }

    void OnAttributeDetailsCloseClick()
    {
        ui.AttributeTips.SetActive(false);
    }

    void OnJobTipsClick()
    {
        ui.JobTips.SetActive(true);
        // Reads the config again with the stored id, so the tip always matches the last refresh.
        var jobType = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId).Job;
        switch (jobType)
        {
            case JobType.Business:
                ui.JobTipsText.SetTextID(Supervisor_Job_Business_TEXT_ID);
                break;
            case JobType.Battle:
                ui.JobTipsText.SetTextID(Supervisor_Job_Battle_TEXT_ID);
                break;
            // Any JobType other than Battle shows the Business text.
            default:
                ui.JobTipsText.SetTextID(Supervisor_Job_Business_TEXT_ID);
                break;
        }
    }

    void OnJobTipsCloseClick()
    {
        ui.JobTips.SetActive(false);
    }
    /// <summary>
    /// skillSlotIndex is the s given to SetCallBack during refresh; it is passed on with the stored
    /// supervisorId.
    /// </summary>
    void OnSkillTipsClick(int skillSlotIndex)
    {
        supervisorSkillDetails.SetActivatedState(true);
        supervisorSkillDetails.Refresh(supervisorId, skillSlotIndex);
    }

    private void OnClickCloseBtn()
    {
        // Closes this window first, then opens a window of backWindow's type through UICtrl.
        ToCloseWindow();
        if (backWindow != null)
        {
            GameEntity.UICtrl.OpenWindow(backWindow.GetType());
        }
    }
}
