/*
 * Draws one row of the pass track: a normal and a VIP reward slot, plus the level node and
 * progress segment for that level. It also handles taps on those slots. Refresh stores the level
 * config and refreshes both slots with OnRewardSlotClick as their handler. RefreshState then
 * compares the row's level with the current and maximum pass levels to choose sprites and which
 * progress pieces to show. A tap either shows reward info or claims the reward and raises a pass
 * data event.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorPassRewardItem : UIElement
{
    [UIViewBinding] private uiUISupervisorPassRewardItem ui;
    
    /// <summary>
    /// Plain slot helpers, created in OnAwake and bound to the view's two slot child objects.
    /// </summary>
    private UISupervisorPassRewardSlot _NormalSlot;
    private UISupervisorPassRewardSlot _VipSlot;

    /// <summary>
    /// Node sprites and outline colors for reached and unreached levels. The colors are hex strings
    /// passed to ColorUtils.HexToColor.
    /// </summary>
    private const string UNLOCKED_NODE = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint1.png";
    private const string LOCKED_NODE = "Assets/GameMain/ArmyRes/UISpritesInAtlas/BattlePass/Img_LevelPoint2.png";
    private const string UNLOCKED_COLOR = "145714";
    private const string LOCKED_COLOR = "3E4658";
    
    private Data_SupervisorPassLevel _PassItemCfg;
    /// <summary>
    /// Preview flag. This class only ever sets it to true, so later Refresh calls on the same
    /// element keep the preview layout and the info-only tap behavior.
    /// </summary>
    private bool _ForNextReward;

    protected override async ETTask OnAwake()
    {
        // ??= keeps an existing slot instance, but Awake is still called on it with the bound
        // object.
        _NormalSlot ??= new UISupervisorPassRewardSlot();
        _NormalSlot.Awake(ui.UISupervisorPassRewardSlot_Normal.gameObject);
        _VipSlot ??= new UISupervisorPassRewardSlot();
        _VipSlot.Awake(ui.UISupervisorPassRewardSlot_Vip.gameObject);
    }

    protected override void OnDestroy()
    {
        _NormalSlot.Destroy();
        _VipSlot.Destroy();
    }
    
    public void Refresh(Data_SupervisorPassLevel passItem)
    {
        // The config is stored first because RefreshState and OnRewardSlotClick both read it.
        _PassItemCfg = passItem;
        
        _NormalSlot.Refresh(passItem, SupervisorPassVipEnum.Normal, OnRewardSlotClick);
        _VipSlot.Refresh(passItem, SupervisorPassVipEnum.Vip, OnRewardSlotClick);
        
        RefreshState();
    }
    
    public void RefreshForNextForward(Data_SupervisorPassLevel passItem)
    {
        _ForNextReward = true;
        
        Refresh(passItem);
    }

    private void RefreshState()
    {
        int myPassLevel = _PassItemCfg.PassLevel;
        int cPassLevel = GameEntity.DataCtrl.Supervisor.GetPassLevel();
        int maxLevel = SupervisorConfigHelper.GetMaxPassLevel();
        
        // Preview rows show only the level number. The LevelNode sprite, the outline color and
        // LockedMask are left as they were.
        if (_ForNextReward)
        {
            ui.LevelNode.gameObject.SetActive(true);
            ui.LevelText.SetText($"{myPassLevel}");
            
            ui.UpProgress.gameObject.SetActive(false);
            ui.MidProgress.gameObject.SetActive(false);
            ui.DownProgress.gameObject.SetActive(false);
            
            ui.LockedProgressMax.gameObject.SetActive(false);
            ui.LockedProgressMid.gameObject.SetActive(false);
            
            return;
        }
        
        // Three cases compared with the current level. For example, with max 30 and current 10:
        // row 12 is locked with the mid locked piece, row 30 is locked with the max piece, row 10
        // is current with the mid piece, and row 1 is passed with the up piece.
        if (myPassLevel > cPassLevel)
        {
            ui.UpProgress.gameObject.SetActive(false);
            ui.MidProgress.gameObject.SetActive(false);
            ui.DownProgress.gameObject.SetActive(false);

            ui.LockedMask.gameObject.SetActive(true);
            ui.LockedMask.gameObject.SetActive(true);
            
            ui.LevelNode.gameObject.SetActive(true);
            ui.LevelNode.SetSpritePath(LOCKED_NODE);
            ui.LevelText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(LOCKED_COLOR);
            ui.LevelText.SetText($"{myPassLevel}");

            // The maximum level uses the end-cap locked piece; any other locked level uses the mid
            // one.
            if (myPassLevel == maxLevel)
            {
                ui.LockedProgressMax.gameObject.SetActive(true);
                ui.LockedProgressMid.gameObject.SetActive(false);
            }
            else
            {
                ui.LockedProgressMax.gameObject.SetActive(false);
                ui.LockedProgressMid.gameObject.SetActive(true);
            }
        }
        else if (myPassLevel == cPassLevel)
        {
            ui.LockedMask.gameObject.SetActive(false);

            ui.LevelNode.gameObject.SetActive(true);
            ui.LevelNode.SetSpritePath(UNLOCKED_NODE);
            ui.LevelText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(UNLOCKED_COLOR);
            ui.LevelText.SetText($"{myPassLevel}");

            // The current level's segment depends on its place on the track. Level 1 uses the top
            // piece, the maximum level uses the bottom piece, and any other level uses the middle
            // piece. If the maximum is 1, the level 1 case wins.
            if (cPassLevel == 1)
            {
                ui.UpProgress.gameObject.SetActive(true);
                ui.MidProgress.gameObject.SetActive(false);
                ui.DownProgress.gameObject.SetActive(false);
                
                ui.LockedProgressMax.gameObject.SetActive(false);
                ui.LockedProgressMid.gameObject.SetActive(false);
                
                ui.LockedMask.gameObject.SetActive(false);
            }
            else if (cPassLevel == maxLevel)
            {
                ui.UpProgress.gameObject.SetActive(false);
                ui.MidProgress.gameObject.SetActive(false);
                ui.DownProgress.gameObject.SetActive(true);
                
                ui.LockedProgressMax.gameObject.SetActive(false);
                ui.LockedProgressMid.gameObject.SetActive(false);
                
                ui.LockedMask.gameObject.SetActive(false);
            }
            else
            {
                ui.UpProgress.gameObject.SetActive(false);
                ui.MidProgress.gameObject.SetActive(true);
                ui.DownProgress.gameObject.SetActive(false);
                
                ui.LockedProgressMax.gameObject.SetActive(false);
                ui.LockedProgressMid.gameObject.SetActive(false);
                
                ui.LockedMask.gameObject.SetActive(false);
            }
        }
        else
        {
            ui.LockedMask.gameObject.SetActive(false);

            ui.LevelNode.gameObject.SetActive(true);
            ui.LevelNode.SetSpritePath(UNLOCKED_NODE);
            ui.LevelText.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor(UNLOCKED_COLOR);
            ui.LevelText.SetText($"{myPassLevel}");

            // Levels below the current one use the top piece for level 1 and the middle piece
            // otherwise.
            if (myPassLevel == 1)
            {
                ui.UpProgress.gameObject.SetActive(true);
                ui.MidProgress.gameObject.SetActive(false);
                ui.DownProgress.gameObject.SetActive(false);
            }
            else
            {
                ui.UpProgress.gameObject.SetActive(false);
                ui.MidProgress.gameObject.SetActive(true);
                ui.DownProgress.gameObject.SetActive(false);
            }
            
            ui.LockedProgressMax.gameObject.SetActive(false);
            ui.LockedProgressMid.gameObject.SetActive(false);
            
            ui.LockedMask.gameObject.SetActive(false);
        }
    }

    private void OnRewardSlotClick(SupervisorPassVipEnum passVipEnum)
    {
        var isVipAble = GameEntity.DataCtrl.Supervisor.IsVipAble();
        var myPassLevel = _PassItemCfg.PassLevel;
        var cPassLevel = GameEntity.DataCtrl.Supervisor.GetPassLevel();
        
        var rewardId = 0;
        double rewardCount = 0;
        // Defaults to the normal slot. An enum value other than Normal or Vip leaves reward id 0
        // and count 0.
        var rect = _NormalSlot.transform;
        
        switch (passVipEnum)
        {
            case SupervisorPassVipEnum.Normal:
                rewardId = _PassItemCfg.NormalReward;
                rewardCount = _PassItemCfg.NormalRewardNums;
                rect = _NormalSlot.transform;
                break;
            case SupervisorPassVipEnum.Vip:
                rewardId = _PassItemCfg.LowVIPReward;
                rewardCount = _PassItemCfg.LowVIPRewardNums;
                rect = _VipSlot.transform;
                break;
        }
        var reward = BaseRewardItem.CreateByRewardId(rewardId, rewardCount);
        
        // Checks run in order. Preview rows and unreached levels only show reward info. Already
        // claimed rewards ignore the tap. A VIP slot without VIP access shows info. Anything else
        // is claimed.
        if (_ForNextReward)
        {
            reward.OnClick(rect);
            return;
        }
        
        if (cPassLevel < myPassLevel)
        {
            reward.OnClick(rect);
            return;
        }
        
        if (GameEntity.DataCtrl.Supervisor.HasClaimedPassReward(myPassLevel, passVipEnum))
        {
            return;
        }
        
        if (passVipEnum == SupervisorPassVipEnum.Vip && !isVipAble)
        {
           
            reward.OnClick(rect);
            return;
        }
        
        // The gain effect starts at the tapped slot's position. The claim is then recorded, and
        // the pass data changed event is raised for listeners.
        reward.RewardGet(true, 1, rect.position);
        GameEntity.Supervisor.ClaimPassReward(myPassLevel, passVipEnum);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args0("Supervisor_PassDataChanged"));
    }
}
