/*
 * Shows one manager entry in a manager list. Setting ManagerID loads the manager's config,
 * current, next and max level, and owned piece count. A SetInfo method then draws name, level,
 * background, portrait, skill badge, piece progress, upgrade hint and locked gray look from those
 * cached fields. SetInfo also restarts the orange arrow's looping wobble and chooses between the
 * arrow and the New mark; SetInfo2 draws the entry without them, and SetInfo4Detail redraws only
 * level, background, portrait and skill. ManagerID must be assigned before any SetInfo call,
 * because each returns early while cfg is null.
 */
using DG.Tweening;
using ET;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 推荐角色的Item
/// </summary>
public class UIManagerDirItem : Dortario.Framework.UIElement
{
    [Dortario.Framework.UIViewBinding] private uiUIManagerDirItem ui;
    /// <summary>
    /// Hex colour strings parsed with HexToColor in SetSkillNode: the two skillName values tint
    /// SkillName and the two skillBg values tint UpNodeBg, picked by the skill type.
    /// </summary>
    private const string skillNameGreen = "0C6D15";
    private const string skillNameBrown = "583B1B";
    private const string skillBgGreen = "78df5c";
    private const string skillBgBlue = "d2d8db";

    private Image bgImage;
    //动画初始位置
    private Vector2 curPos;

    //按钮动画
    private Tweener arrowTweener;
    private Sequence sequence;

    //最新图标小红点动画
    private Sequence m_Sequence;

    //经理配置表
    private Data_Manager cfg;
    //当前等级
    private int curLv;
    //下一级
    private int nextLv;
    //最大等级
    private int maxLv;
    /// <summary>
    /// Owned pieces as read when ManagerID is set; shown over pieceNum2Upgrade only until
    /// RefreshProgress rewrites the label from the backpack.
    /// </summary>
    private int curPieceNum;
    //升级下一级所需碎片数
    private int pieceNum2Upgrade;
    private EquipQuality managerQuality;
    private int managerID = -1;

    public int ManagerID
    {
        get { return managerID; }
        // Each assignment reloads all cached state, and level and piece values stay as read here
        // until ManagerID is assigned again. A missing config is only logged; the other lookups
        // still run.
        set
        {
            managerID = value;
            cfg = ManagerCfgHelper.GetManagerCfg(managerID);
            if (cfg == null)
            {
                Debug.LogError($"经理ID = {managerID} 的cfg为null");
            }
            curLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
            maxLv = ManagerCfgHelper.GetManagerMaxLv(managerID);
            // Caps the next level at the max. For example, curLv 3 with maxLv 5 gives 4, and curLv
            // 5 with maxLv 5 gives 5, so the upgrade cost lookup never asks for a level past the
            // max.
            nextLv = curLv + 1 > maxLv ? maxLv : curLv + 1;
            curPieceNum = GameEntity.DataCtrl.Manager.GetManagerPieceNum(managerID);
            pieceNum2Upgrade = ManagerCfgHelper.GetUpgradePieceNum(managerID, nextLv);
        }
    }

    //是否解锁
    private bool IsUnlock => curLv > 0;
    
    
    //推荐角色相关
    public System.Action OnClickProfile;

    protected override async ETTask OnAwake()
    {
        // Captured once, before any tween moves the icon, so SetAnim can always restart the bob
        // from the original spot.
        curPos = ui.UpgradeIcon.rectTransform.anchoredPosition;
        if (sequence == null)
        {
            sequence = DOTween.Sequence();
        }

        bgImage = ui.BtnBg.image;
        // The lambda reads OnClickProfile at click time, so later SetInfo calls can swap the
        // callback without adding listeners.
        ui.BtnBg.AddListener(() => { OnClickProfile?.Invoke(); });
    }

    protected override void OnDestroy()
    {
    }
    
    
    /// <summary>
    /// 经理UI Item 的SetInfo
    /// </summary>
    public void SetInfo(System.Action onClick = null)
    {
        // Returns before touching the UI when ManagerID was not set or its config was missing.
        // InitRedDotAnim must run before RefreshOragneArrowAndNew below, because the latter plays
        // or pauses m_Sequence.
        if (cfg == null)
        {
            return;
        }
        //初始化相关动画
        InitRedDotAnim();
        //设置缺省图标
        RefreshOragneArrowAndNew();
        //设置当前Item按钮的点击回调
        OnClickProfile = onClick;
        
        //设置经理UI Item的标题
        ui.ManagerName.SetTextID(cfg.managerName);
        //设置经理的等级
        ui.ManagerLv.SetText($"Lv.{curLv}");
        bgImage.SetSpritePath(ManagerCfgHelper.GetDirectoryBgPath(cfg.managerQuality));
        // At max level the piece label shows a fixed localized text instead of a count. In either
        // case RefreshProgress below overwrites PieceNum with the backpack count.
        if (curLv == maxLv)
        {
            ui.PieceNum.SetTextID("Common_6");
        }
        else
        {
            ui.PieceNum.SetText( $"{UnitUtils.ConvertCurrencyFormatDynamic(curPieceNum, false)}/{UnitUtils.ConvertCurrencyFormatDynamic(pieceNum2Upgrade, false)}");
        }
        //设置经理头像
        ui.ManagerIcon.SetSpritePath(cfg.iconPath);
        // Passes the manager type as the skill id: type 1 and types 2 or 3 get different badges.
        SetSkillNode(cfg.managerType);
        RefreshProgress();
        RefreshUpgradeIcon();
        // A locked manager (level 0) gets gray materials and hides progress and level. Hiding
        // ProgressNode also hides the upgrade icon inside it.
        RefreshGrayState(!IsUnlock);
    }

    /// <summary>
    /// 推荐经理的SetInfo
    /// </summary>
    public void SetInfo2(System.Action onClick = null)
    {
        if (cfg == null)
        {
            return;
        }
        // Draws the same content as SetInfo except the orange arrow and New mark, whose state and
        // animation stay as they were.
        OnClickProfile = onClick;
        //设置推荐经理的标题/名字
        ui.ManagerName.SetTextID(cfg.managerName);
        //设置推荐经理的等级
        ui.ManagerLv.SetText($"Lv.{curLv}");
        bgImage.SetSpritePath( ManagerCfgHelper.GetDirectoryBgPath(cfg.managerQuality));
        if (curLv == maxLv)
        {
            ui.PieceNum.SetTextID("Common_6");
        }
        else
        {
            ui.PieceNum.SetText( $"{UnitUtils.ConvertCurrencyFormatDynamic(curPieceNum, false)}/{UnitUtils.ConvertCurrencyFormatDynamic(pieceNum2Upgrade, false)}");
        }

        //设置推荐经理的头像
        ui.ManagerIcon.SetSpritePath(cfg.iconPath);

        SetSkillNode(cfg.managerType);
        RefreshProgress();
        RefreshUpgradeIcon();
        RefreshGrayState(!IsUnlock);
    }

    /// <summary>
    /// 传入经理ID 设置经理数据显示
    /// </summary>
    public void SetInfo4Detail(int managerID)
    {
        // Draws from the state cached by the ManagerID setter. Name, progress, click callback and
        // lock look are left untouched.
        if (cfg == null)
        {
            return;
        }

        ui.ManagerLv.SetText($"Lv.{curLv}");
        bgImage.SetSpritePath(ManagerCfgHelper.GetDirectoryBgPath(cfg.managerQuality));
        ui.ManagerIcon.SetSpritePath(cfg.iconPath);
        SetSkillNode(cfg.managerType);
    }

    
    private void RefreshOragneArrowAndNew()
    {
        // The orange arrow and the New mark never show together: New appears only when the arrow
        // is hidden and the manager is in the new-data set.
        bool active = GameEntity.Manager.IsMgrShouldShowOrangeArrow(ManagerID);
        ui.orangeArrow.SetActive(active);
        if(active)
            m_Sequence.Play();
        else
            m_Sequence.Pause();
        ui.New.SetActive(!active && GameEntity.DataCtrl.Manager.IsNewDataContainMgr(ManagerID));
    }

    private void InitRedDotAnim()
    {
        Transform red = ui.orangeArrow.transform;
        // Killing the old sequence keeps repeated SetInfo calls from stacking loops on the same
        // transform. Resetting the rotation keeps a sequence killed mid-punch from leaving the
        // arrow tilted.
        if (m_Sequence != null)
        {
            m_Sequence.Kill();
        }
        red.localEulerAngles = Vector3.zero;
        m_Sequence = DOTween.Sequence();
        // Punch-rotates 45 degrees around z over 1 second with vibrato 2 and elasticity 1, then
        // waits 2.5 seconds. -1 loops it forever with Yoyo, and it starts paused until
        // RefreshOragneArrowAndNew plays it.
        m_Sequence.Append(red.DOPunchRotation(Vector3.forward * 45,1,2,1));
        m_Sequence.AppendInterval(2.5f);
        m_Sequence.SetLoops(-1,LoopType.Yoyo);
        m_Sequence.Pause();
    }

    /// <summary>
    /// 刷新升级图标
    /// </summary>
    private void RefreshUpgradeIcon()
    {
        // The icon and its bob loop start only when the manager can upgrade.
        bool isShowUpGrade = GameEntity.Manager.CanManagerUpgrade(ManagerID);
        ui.UpgradeIcon.SetActive(isShowUpGrade);
        if (isShowUpGrade)
        {
            SetAnim();   
        }
    }

    /// <summary>
    /// 刷新灰色材质状态
    /// </summary>
    private void RefreshGrayState(bool isGray)
    {
        if (isGray)
        {
            // Locked: swaps in the material assets for the gray look on background and portrait.
            bgImage.SetMaterialPath("Assets/ResBundles/Materials/ColorAdjustBSC_MgrBg.mat");
            ui.ManagerIcon.SetMaterialPath("Assets/ResBundles/Materials/ColorAdjustBSC_MgrIcon.mat");
        }
        else
        {
            // Setting material to null returns each Image to its default UI material.
            this.bgImage.material = null;
            ui.ManagerIcon.material = null;
        }
        // When locked, the progress node and level label hide and the lock node shows; when
        // unlocked, the reverse.
        ui.ProgressNode.SetActive(!isGray);
        ui.LockNode.SetActive(isGray);
        ui.ManagerLv.SetActive(!isGray);
    }

    /// <summary>
    /// 设置技能Icon
    /// </summary>
    private void SetSkillNode(int skillID)
    {
        // Type 1 shows SkillIconBg2 and puts the sprite on its child SkillIcon. Types 2 and 3 show
        // SkillIconBg and put the sprite on that background image itself. Any other value hides
        // both and keeps the previous colours, but still sets the skill name.
        ui.SkillIconBg.SetActive(skillID == 2 || skillID == 3);
        ui.SkillIconBg2.SetActive(skillID == 1);
        if (skillID == 1)
        {
            ui.SkillIcon.SetSpritePath(cfg.skillsIconPath);
            ui.SkillName.color = skillNameBrown.HexToColor();
            ui.UpNodeBg.color = skillBgBlue.HexToColor();
        }
        else if (skillID == 2 || skillID == 3)
        {
            ui.SkillIconBg.SetSpritePath(cfg.skillsIconPath);
            ui.SkillName.color = skillNameGreen.HexToColor();
            ui.UpNodeBg.color = skillBgGreen.HexToColor();
        }
        ui.SkillName.SetTextID(cfg.skillName);
    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    private void RefreshProgress()
    {
        // Reads the live backpack count under the manager id, so it can differ from the
        // curPieceNum cached by the setter. A negative count is clamped to 0 and logged.
        double nowCount = GameEntity.BackpackCtrl.GetPropsCount(ManagerID, true);
        int maxCount = ManagerCfgHelper.GetUpgradePieceNum(ManagerID, nextLv);

        if (nowCount < 0)
        {
            nowCount = 0;
            Debug.LogError("当前碎片出现了小于0的情况");
        }
        // At max level the label shows only the count and the bar is full (1 of 1).
        if (curLv == maxLv)
        {
            ui.PieceNum.SetText($"{nowCount}");
            SetProgressBar(1, 1);
            return;
        }

        // Example: 30 pieces toward 50 needed shows "30/50" and fills 0.6 of the bar.
        ui.PieceNum.SetText($"{nowCount}/{maxCount}");
        SetProgressBar((float)nowCount, maxCount);
    }

    /// <summary>
    /// 设置进度条的填充量
    /// </summary>
    private void SetProgressBar(float curNum, int targetNum)
    {
        // Usable width is the node width minus 10, so a 210-wide node with ratio 0.6 gives a
        // 120-wide bar. Clamp01 keeps surplus pieces from stretching the bar past the node.
        float maskW = ui.ProgressNode.GetComponent<RectTransform>().sizeDelta.x - 10;
        float maskP = Mathf.Clamp01(curNum / targetNum);
        RectTransform rectTransform = ui.ProgressBar.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(maskW * maskP, rectTransform.sizeDelta.y);
    }

    /// <summary>
    /// 设置动画
    /// </summary>
    private void SetAnim()
    {
        // Killing the previous tweener and snapping back to curPos stops a repeated call from
        // starting a new bob at a mid-tween height, which would make the icon drift.
        if (arrowTweener != null)
        {
            arrowTweener.Kill();
            arrowTweener = null;
        }
        ui.UpgradeIcon.rectTransform.anchoredPosition = curPos;
        // Bobs 18 units up over 0.7 seconds and back, forever.
        arrowTweener = ui.UpgradeIcon.rectTransform.DOAnchorPosY(curPos.y + 18, 0.7f).SetLoops(-1, LoopType.Yoyo)
            .Play();
    }
}
