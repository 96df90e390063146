/*
 * Drives the pop-up that appears over a device to build it (level 0) or upgrade it (level above
 * 0). OnShow stores the device in m_Upgradeable and m_device, picks the unlock or upgrade panel
 * and positions it near the device inside the screen. It then fills the panel through
 * UpdateDisplay and plays the MMF scale forward; m_CanClose blocks closing until that animation
 * ends. The cost button spends coins, raises the level and either starts the build flow and
 * closes, or refreshes the panel in place. Closing runs through CloseSetClickable, which plays the
 * animation backward and then calls CloseWindow.
 */
using System;
using ET;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using DG.Tweening;
using Dortario.PB;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;
/// <summary>
/// Most handlers read m_Upgradeable without a null check, so they rely on OnShow having run with a
/// non-null device.
/// </summary>
[UIWindowConfigBinding(4)]
public class UIUpgradeWindow : UIWindow
{
    /// <summary>
    /// Starts true, is set to false in OnShow and back to true in the forward-animation callback.
    /// While it is false, CloseSetClickable ignores close requests, so the intro cannot be reversed
    /// halfway through.
    /// </summary>
    private bool m_CanClose = true;

    [UIViewBinding]
    private uiUIUpgradeWindow m_UIUI;

    /// <summary>
    /// Holds either Upgrade_CostButton or Build_CostButton, picked in OnShow by unlocked state.
    /// UpdateDisplay writes Cost to it, so it must be assigned before the first UpdateDisplay.
    /// </summary>
    private CostButton m_CostButton;
    
    ///<summary> MMF 播放器 </summary>
    private MMF_Player m_MmfPlayer;

    /// <summary>
    /// Its target is set again on every OnShow to whichever panel is visible, before the player is
    /// initialised.
    /// </summary>
    private MMF_Scale m_MmfScale;
    
    const string m_CheckToCloseWindowKey = "CheckToCloseWindowKey";
    /// <summary>
    /// This rect and the two fields below are captured once in OnAwake. The activity-terrain shrink
    /// in UnlockedState therefore always starts from the original size and position and does not
    /// add up across repeated shows.
    /// </summary>
    private RectTransform m_UpgradePopRect;
    private float m_bgDefaultHeight;
    private Vector3 m_ImgSlotBgPos;
    
    
    protected override async ETTask OnAwake()
    {
        // The MMF player lives on the view object itself; the scale feedback is looked up once and
        // reused.
        m_MmfPlayer =  m_UIUI.GetComponent<MMF_Player>();
        m_MmfScale = m_MmfPlayer.GetFeedbackOfType<MMF_Scale>();

        // The upgrade press button gets the click handler and also down/up tracking. Exit counts
        // as a release, so dragging off the button resets the hold timer and tickMax the same way
        // lifting does.
        m_UIUI.Upgrade_ButtonPress.AddListener(OnClickCostButton);
        m_UIUI.Upgrade_ButtonPress.AddListenerDownUp(UpgradeBtnDown, UpgradeBtnUp);
        m_UIUI.Upgrade_ButtonPress.AddListenerExit(UpgradeBtnUp);
        
        m_UIUI.SupervisorAvatar.AddListener(OnClickSupervisor);
        // Seat indices 0 to 2 are used both as indices into the device config's UnlockLevel and to
        // choose the anchor for the unlock tip.
        m_UIUI.ManagedDevice1.AddListener(()=> OnClickManagedDevice(0));
        m_UIUI.ManagedDevice2.AddListener(()=> OnClickManagedDevice(1));
        m_UIUI.ManagedDevice3.AddListener(()=> OnClickManagedDevice(2));
        
        // Build and upgrade buttons share one handler, which branches on the device's level at
        // click time.
        m_UIUI.Build_CostButton.Btn.onClick.AddListener(OnClickCostButton);
        m_UIUI.ProductRarity_Button.onClick.AddListener(OnClickProduct);
        m_UIUI.btnJumpShop.onClick.AddListener(OnClickBtnJump);

        m_UpgradePopRect = m_UIUI.UpgradePopRect.GetComponent<RectTransform>();
        m_bgDefaultHeight = m_UpgradePopRect.rect.height;
        m_ImgSlotBgPos = m_UIUI.imgSlotBg.rectTransform.anchoredPosition3D;
    }

    /// <summary>
    /// Removes the per-update tip check so it does not keep running after the window is gone.
    /// </summary>
    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(checkUnlockTipCloseInUpgradeWindow);
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
    }
    
    /// <summary>
    /// Closes the window, leaving the device clickable, when a pointer press lands outside this
    /// window in the Main UI group and no MMF animation is playing.
    /// </summary>
    private void CheckToCloseWindow()
    {
        if (InputUtility.IsPointerDown() 
            && !GameEntity.UICtrl.IsPointerOverUI(UIGroupEnum.Main, this)
            && !m_MmfPlayer.IsPlaying)
        {
            CloseSetClickable(true);
        }
    }

    /// <summary>
    /// Settles any star still on its "start" animation, clears the press-hold timing and restores
    /// the default tickMax so the next show begins fresh. It then reports the close with the device
    /// id.
    /// </summary>
    protected override async ETTask OnAfterHide()
    {
        RefreshStarAnim();
        
        upgradeBtnClickStamp = 0;
        m_UIUI.Upgrade_ButtonPress.tickMax = DefaultTickMax;
        
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnCloseUpgradeWindow",m_device.Id));
    }

    protected override async ETTask OnBeforeHide()
    {
        // Tower defence devices show an attack range while selected; it is turned off before
        // hiding.
        if(m_device.Type == DeviceType.TowerDefence)
        {
            m_device.GetModule<TowerDefenceModule>().SetShowAttackRange(false);
        }
    }
    
    /// <summary>
    /// Sets the panel and banners to alpha 0 first so nothing is visible until layout and content
    /// are ready. The alpha goes back to 1 only after UpdateDisplay has run.
    /// </summary>
    public void OnShow(Device upgradeable, Vector3 worldPos3D)
    {
        m_UIUI.DeviceInfoIcon1.SetDynamicIconPath(DynamicImageEnum.Coin);
        m_UIUI.AddWorkingPosition.alpha = 0;
        m_UIUI.DoubleProfit.alpha = 0;
        m_UIUI.CanvasGroup.alpha = 0;
        
        m_Upgradeable = upgradeable;
        // m_device is assigned only for a non-null argument. On null, m_Upgradeable becomes null
        // while m_device keeps the previous device.
        if(upgradeable is {} dev)
        {
            m_device = dev;
        }
        if (upgradeable == null)
        {
            Debug.LogError("要升级的对象为空");
            return;
        }
        
        // Returns before m_CanClose is cleared and before the alpha is restored, so the window
        // stays invisible.
        if(GameEntity.CameraCtrl.mainCamera == null)
        {
            return;
        }

        m_CanClose = false;
        // Level 0 means the device is not built yet: the unlock panel with the build button is
        // shown. Any higher level shows the upgrade panel.
        bool isUnlocked = m_Upgradeable.Lvl > 0;

        void SetActiveByUnlockedState()
        {
            m_UIUI.UnlockPop.SetActive(!isUnlocked);
            m_UIUI.UpgradePop.SetActive(isUnlocked);
        
            if (!isUnlocked)
            {
                // OnClickCostButton disables the build button after a successful unlock, so it is
                // enabled again each time the window is reused for a locked device.
                m_UIUI.Build_CostButton.Btn.interactable = true;
            }
        }

        // 设置升级按钮
        void SetUpgradeButton()
        { 
            m_CostButton = isUnlocked ? m_UIUI.Upgrade_CostButton : m_UIUI.Build_CostButton;
            if (!isUnlocked)
            {
                // Only the build button gets the device id; the upgrade button only receives the
                // cost.
                m_CostButton.DeviceId = m_Upgradeable.Id;
            }

            m_CostButton.Cost = m_Upgradeable.Cost;
        }
        
        SetActiveByUnlockedState();
        
        // 设置箭头位置
        RectTransform rectTransform = m_UIUI.CanvasGroup.transform as RectTransform;
        
        // The upgrade panel is clamped with an extra 90 units of width and the unlock panel with
        // none. The result is the panel position kept inside the UI camera's screen.
        RectTransform mRectTransform = isUnlocked ? m_UIUI.UpgradePop : m_UIUI.UnlockPop;
        float additionalWidth = isUnlocked ? 90 : 0;
        RectTransform arrowSpritesObj = (isUnlocked ? m_UIUI.UpgradePopArrow : m_UIUI.UnlockPopArrow).transform as RectTransform;
        var worldPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(worldPos3D);
        var pos = CameraExtension.GetUISetInsideScreenPos(GameEntity.UICtrl.UICamera, worldPos, mRectTransform,  additionalWidth);
        m_UIUI.CanvasGroup.transform.position = pos;
        
        // Horizontal distance, in the panel's local space, between the device's point and the
        // clamped panel position. The arrow is moved by it so it still points at the device.
        // Example: device at local x 400 and panel clamped to 300 gives an offset of 100, so the
        // arrow shifts 100 to the right.
        var offset = GameEntity.UICtrl.WorldPosUIToUICameraLocalPoint(worldPos, rectTransform).x - GameEntity.UICtrl.WorldPosUIToUICameraLocalPoint(pos, rectTransform).x;
        arrowSpritesObj.SetLocalPositionX(offset);
        
        // Must run before UpdateDisplay, which writes to m_CostButton.
        SetUpgradeButton();

        // Retargeted before Initialization so the player scales the panel that is actually active.
        m_MmfScale.AnimateScaleTarget = isUnlocked ? m_UIUI.UpgradePop.transform : m_UIUI.UnlockPop.transform;
        m_MmfPlayer.Initialization();
        
        UpdateDisplay();

        m_UIUI.CanvasGroup.alpha = 1f;
        
        //播放UI动效
        m_MmfPlayer.PlayForward(() =>
        {
            // Read after the intro scale finishes so the cached point is the icon's final
            // on-screen position. UpdateData later uses it as the reward fly-effect start.
            m_CachedRewardFlyEffectStartPosition = m_UIUI.RewardIcon.transform.position;
            m_CanClose = true;
        });
        
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnOpenUpgradeWindow",m_device.Id));
    }

    //面板资源显示
    private void UpdateDisplay()
    {
        var isUnlocked = m_Upgradeable.Lvl > 0;
        // Cost changes with level, so it is rewritten on every refresh and not only in OnShow.
        m_CostButton.Cost = m_Upgradeable.Cost;
        
        string name = GameEntity.LanguageCtrl.GetById(m_Upgradeable.Name);
        
        void LockedState()
        {
            m_UIUI.Name_Unlock.text = name;
            m_UIUI.Icon_Unlock.SetSpritePath(m_Upgradeable.IconPath);

            m_UIUI.SupervisorUpgradeProp.SetActive(GameEntity.Supervisor.IsSupervisorAvailable);
            // Uses m_device, which OnShow sets to the same device as m_Upgradeable.
            m_UIUI.UnlockBuffTip.SetText("+" + UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.Supervisor.GetDeviceUpgradePropRate(m_device.Id)) + "/h");

            SetRawMaterialItemsInactive();
			
			// 获得商店解锁等级
			int deviceShopCfgLv = DeviceCfgHelper.GetDeviceCfg(m_Upgradeable.Id).UnlcokShopLv;

			// A shop unlock level of 0 or less means there is no shop requirement, so the
			// requirement row is hidden. Otherwise the blueprint level is compared with it.
			// Example: required 3 and blueprint 2 shows the fail colour with the crossmark icon;
			// blueprint 3 shows the pass colour with the checkmark.
			if ( deviceShopCfgLv <= 0 )
			{
                m_UIUI.midNode.SetActive(false);
            }
			else
			{
				m_UIUI.midNode.SetActive(true);

                int nowBlueprintLv = GameEntity.DataCtrl.Blueprint.GetLv();
                // 解锁状态
                bool isLvUnlock = nowBlueprintLv >= deviceShopCfgLv;
                Color txtDescColor = ColorUtils.HexToColor(isLvUnlock ? "17AE17" : "D73E3E");
                m_UIUI.shopLvTxt_MyText.SetTextID("UpgradeWindow_5", deviceShopCfgLv);
                m_UIUI.shopLvTxt_MyText.SetColor(txtDescColor);
				// 解锁图标和下划线颜色
				m_UIUI.enoughIcon.SetSpritePath(isLvUnlock ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Checkmark.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Icon_Crossmark.png");
				m_UIUI.enoughIcon.SetColor(txtDescColor);
				m_UIUI.shopTxtUnderline.SetColor(txtDescColor);
			}
        }

        // 显示解锁状态
        void UnlockedState()
        {
            //满级判定
            var isMaxLvl = m_Upgradeable.Lvl == m_Upgradeable.MaxLvl;
            
            // At max level the cost button is swapped for the Max label, and every reward icon
            // below is hidden. Each event icon additionally needs its own event to be unlocked and
            // open.
            m_UIUI.Lvl.SetTextID("Lvl", m_Upgradeable.Lvl);
            m_UIUI.Name_Upgrade.text = name;

            UpdateStarDisplay();
            m_UIUI.StarLvlProgress.value = m_Upgradeable.StarLvlProgress;

            UpdateUpgradeableDisplay();

            m_CostButton.SetActive(!isMaxLvl);
            m_UIUI.Max.SetActive(isMaxLvl);
            
            bool canShowRewardIcon = m_Upgradeable.Lvl != m_Upgradeable.MaxLvl;
            m_UIUI.WeeklyRankRewardIcon.SetActive(WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress() && canShowRewardIcon);
            m_UIUI.ChristmasRewardIcon.SetActive(GameEntity.Christmas.IsSystemUnlock && GameEntity.Christmas.IsOpen && canShowRewardIcon);
            m_UIUI.ValentinesRewardIcon.SetActive(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ValentinesDay) && GameEntity.ValentinesDay.State == ValentinesDayState.Open && canShowRewardIcon);
            m_UIUI.BirthdayOneRewardIcon.SetActive(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne) && GameEntity.BirthdayOne.State == BirthdayOneState.Open && canShowRewardIcon);
            m_UIUI.RewardIcon.image.SetSpritePath(m_Upgradeable.RewardIcon);
            m_UIUI.RewardIcon.SetActive(canShowRewardIcon);
            
            // 关键词等级
            m_UIUI.tranKeypointLv.SetActive(false);
            
            // This block runs after UpdateUpgradeableDisplay, so its button visibility and panel
            // height override the ones that call set. In an activity scene the rarity button is
            // hidden, and the panel and slot background are moved up by the button's height.
            // Example: height 700 and button 120 give 580, and the slot background y drops by 120.
            bool isInTransformTerrain = GameEntity.DataCtrl.TerrainData.IsInActivityScene;
            m_UIUI.ProductRarity_Button.SetActive(!isInTransformTerrain);
            float productRarityBtnHeight = ((RectTransform)m_UIUI.ProductRarity_Button.transform).rect.height;
            float bgDefaultHeight = isInTransformTerrain ? (m_bgDefaultHeight - productRarityBtnHeight) : m_bgDefaultHeight; //对应背景图高度计算
            m_UpgradePopRect.SetSizeDeltaY(bgDefaultHeight);
            m_UIUI.imgSlotBg.rectTransform.anchoredPosition3D = isInTransformTerrain ? new Vector3(m_ImgSlotBgPos.x, m_ImgSlotBgPos.y - productRarityBtnHeight, m_ImgSlotBgPos.z) : m_ImgSlotBgPos;
            // The next keypoint level and its multiplier are shown only inside the activity scene
            // and only when a further keypoint exists.
            if (isInTransformTerrain && DeviceCfgHelper.HasNextKeypointLv(m_Upgradeable.Id))
            {
                m_UIUI.tranKeypointLv.SetActive(true);
                var nextKeypointLvCfg = DeviceCfgHelper.GetNextKeypointLvCfg(m_Upgradeable.Id);
                m_UIUI.txtKeypointLv.SetText($"Lv.{nextKeypointLvCfg.KeypointLv}");
                m_UIUI.txtAttrMultiple.SetCurrencyCountText(nextKeypointLvCfg.AttrMultiple,"x{0}");
            }
            
        }

        // Hides the whole raw-material group by deactivating the icon's parent.
        void SetRawMaterialItemsInactive()
        {
            m_UIUI.RawmaterialIcon.transform.parent.SetActive(false);
        }
        
        // 显示星星
        void UpdateStarDisplay()
        {
            for ( int i = 0; i < m_UIUI.Stars_HorizontalLayoutGroup.transform.childCount; i++ )
            {
                SkeletonGraphic star = m_UIUI.Stars_HorizontalLayoutGroup.transform.GetChild(i).GetComponent<SkeletonGraphic>();
                // The animation name is read before the star is activated or restyled, so a star
                // still playing "start" from OnUpgradeStar is left to finish instead of being
                // forced to idle.
                var currentAni = star.AnimationState.GetCurrent(0).Animation.Name;
                star.SetActive(i + 1 <= m_Upgradeable.StarLvlTotal);
                
                if ( !star.gameObject.activeSelf ) continue;
                bool isUnlocked = i + 1 <= m_Upgradeable.CurrentStarLvl;
                string skinName;
                switch ( m_Upgradeable.CurrentRankLvl )
                {
                    case 1:
                        skinName = "green";
                        break;
                    case 2:
                        skinName = "blue";
                        break;
                    case 3:
                        skinName = "purple";
                        break;
                    case 4:
                        skinName = "gold";
                        break;
                    case 5:
                        skinName = "red";
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        skinName = "pink";
                        break;
                    default:
                        skinName = "white";
                        break;
                }
                star.SetSkin(skinName);
                if (currentAni != "start")
                {
                    star.Play(isUnlocked ? "idle_unlock" : "idle_lock");
                }
            }
        }

        //更新可升级设备数据
        void UpdateUpgradeableDisplay()
        {
            var formulaId = 0;
            RectTransform mRectTransform = m_UIUI.UpgradePopRect.transform as RectTransform;
            if (m_Upgradeable is Device device)
            {
                m_UIUI.DeviceInfo.SetActive(true);
                m_UIUI.WarehouseInfo_ContentSizeFitter.SetActive(false);
                m_UIUI.ProductRarity_Button.SetActive(true);

                // 如果是Upgrade面板，进行面板大小调整
                if (mRectTransform != null)
                {
                    mRectTransform.sizeDelta = new Vector2(mRectTransform.sizeDelta.x, 700f); 
                }

                // 设置原料数量和图标
                if ( device.Formula[0].Length != 0 )
                {
                    formulaId = device.Formula[0][0];
                    m_UIUI.RawmaterialIcon.transform.parent.SetActive(true);
                    m_UIUI.RawmaterialIcon.SetSpritePath(GatheringPointCfgHelper.GetRawmaterialCfg(formulaId).Icon);
                    m_UIUI.NeedRawmaterialNum.text = $"{device.Formula[1][0]}";
                }
                else
                {
                    m_UIUI.RawmaterialIcon.transform.parent.SetActive(false);
                }
                
                EquipQuality equipQuality;
                // A dressed gear shows the income bonus and its own quality background. Without
                // gear the Normal1 background is used and the bonus is hidden.
                if (BlueprintCfgHelper.TryGetDressedGearEquipIdAndQualityByDeviceId(device.Id, out var equipId, out equipQuality))
                {
                    // IsWearGear
                    m_UIUI.GearIncomeAddition.SetActive(true);
                    m_UIUI.GearMuti_Text.text = BlueprintCfgHelper.GetDressedGearIncomeAdditionPercentStr();
                }
                else
                {
                    // not wear gear, show the normal bg
                    equipQuality = EquipQuality.Normal1;
                    m_UIUI.GearIncomeAddition.SetActive(false);
                }
                m_UIUI.HasBetterGear.SetActive(BlueprintCfgHelper.HaveHigherIncomeGear(device.Id));

                // 颜色背景
                m_UIUI.ProductRarity_Button.image.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(equipQuality));
                // The rarity button is clickable, and its third child shown, only once the gear
                // bag tab is unlocked.
                var btn_gearCabinet_isUnLock = MainTabCfgHelper.IsTabUnlock(MainTabEnum.GearBag);
                m_UIUI.ProductRarity_Button.interactable = btn_gearCabinet_isUnLock;
                m_UIUI.ProductRarity_Button.transform.GetChild(2).SetActive(btn_gearCabinet_isUnLock);

                m_UIUI.ProductIcon.SetSpritePath(device.IconPath);

                // Activity terrain takes the slot icon from the equip config; otherwise it comes
                // from the device table that contains this device.
                var imgSlotPath = GameEntity.Terrain.IsActivityTerrain
                    ? EquipCfgHelper.GetEquipIconPath(device.Id)
                    : DeviceCfgHelper.GetDeviceTableCfg(DeviceCfgHelper.GetDeviceTableIdByDeviceId(device.Id)).DeviceTableIconPath;
                
                m_UIUI.imgSlot.SetSpritePath(imgSlotPath);
                
                SetDeviceInfoNode(device);
            }
        }

        if (isUnlocked)
            UnlockedState();
        else
            LockedState();
        
        // Runs for both locked and unlocked panels.
        RefreshSupervisorState();
    }
    /// <summary>
    /// Hides the supervisor area when supervisors are unavailable. A missing device or supervisor
    /// config stops the refresh early, which leaves the previous avatar and seat states in place.
    /// Seat 1 is always drawn unlocked. Seats 2 and 3 follow the device's seat count and the
    /// supervisor level.
    /// </summary>
    private void RefreshSupervisorState()
    {
        if (!GameEntity.Supervisor.IsSupervisorAvailable)
        {
            m_UIUI.SupervisorBackground.SetActive(false);
            return;
        }
        m_UIUI.SupervisorBackground.SetActive(true);
        
        var deviceConfig = DeviceCfgHelper.GetDeviceCfg(m_Upgradeable.Id);
        if (deviceConfig == null)
            return;
        var config = SupervisorConfigHelper.GetSupervisorConfigById(deviceConfig.SupervisorId);
        if (config == null)
            return;
        m_UIUI.SupervisorAvatar.image.SetSpritePath(RoleCfgHelper.GetRoleAvatarPath(config.AppearanceId));
        
        var level = GameEntity.DataCtrl.Supervisor.GetNowLevelById(config.Id);

        // A level above 0 shows the normal avatar and the income as a percent: an income of 1.5
        // gives 150 to the formatter. Level 0 uses the gray material and the lock background.
        if (level > 0)
        {
            m_UIUI.SupervisorAvatar.image.ClearMaterial();
            m_UIUI.SupervisorLockBackground.SetActive(false);
            m_UIUI.SupervisorUnlockBackground.SetActive(true);
            m_UIUI.SupervisorUnlockText.SetText($"Lv.{level}");
            m_UIUI.SupervisorInfoLockText_MyText.SetActive(false);
            m_UIUI.SupervisorInfo_ContentSizeFitter.SetActive(true);
            m_UIUI.SupervisorInfoValue.SetText($"x{UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.Supervisor.GetSupervisorCurrentIncome(config.Id) * 100)}%");
        }
        else
        {
            m_UIUI.SupervisorAvatar.image.SetMaterialPath("Assets/ResBundles/Materials/UIGray.mat");
            m_UIUI.SupervisorLockBackground.SetActive(true);
            m_UIUI.SupervisorUnlockBackground.SetActive(false);
            m_UIUI.SupervisorInfoLockText_MyText.SetActive(true);
            m_UIUI.SupervisorInfo_ContentSizeFitter.SetActive(false);
        }
        
        const string mainPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Supervisor/Img_Manager_Table1.png";
        const string lockPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Supervisor/Img_Manager_Table2.png";
        
        m_UIUI.DeviceIcon1.SetSpritePath(mainPath);
        m_UIUI.DeviceIcon1.SetColor(Color.white);
        m_UIUI.IconLight1.SetActive(false);
        m_UIUI.ManagedDevice1Info.SetActive(false);

        // A seat count of 3 or more shows seats 2 and 3; 2 shows only seat 2; anything lower hides
        // both. Each shown seat unlocks once the level reaches UnlockLevel[1] or UnlockLevel[2].
        // Example: levels [_,5,10] with supervisor level 7 unlocks seat 2, and seat 3 stays locked
        // showing 10.
        var seat = DeviceCfgHelper.GetDeviceMaxSeat(m_Upgradeable.Id);
        switch (seat)
        {
            case >= 3:
                m_UIUI.ManagedDevice2.SetActive(true);
                m_UIUI.ManagedDevice3.SetActive(true);

                if (level >= deviceConfig.UnlockLevel[1])
                {
                    m_UIUI.DeviceIcon2.SetSpritePath(mainPath);
                    m_UIUI.DeviceIcon2.SetColor(Color.white);
                    m_UIUI.IconLight2.SetActive(false);
                    m_UIUI.ManagedDevice2Info.SetActive(false);
                }
                else
                {
                    m_UIUI.DeviceIcon2.SetSpritePath(lockPath);
                    m_UIUI.DeviceIcon2.SetColor(ColorUtils.HexToColor("AEADA6"));
                    m_UIUI.IconLight2.SetActive(true);
                    m_UIUI.IconLight2.Play("start", isLoop:false);
                    m_UIUI.ManagedDevice2Info.SetActive(true);
                    m_UIUI.DeviceUnlockLevel2.SetText(deviceConfig.UnlockLevel[1].ToString());
                }
                
                if (level >= deviceConfig.UnlockLevel[2])
                {
                    m_UIUI.DeviceIcon3.SetSpritePath(mainPath);
                    m_UIUI.DeviceIcon3.SetColor(Color.white);
                    m_UIUI.IconLight3.SetActive(false); 
                    m_UIUI.ManagedDevice3Info.SetActive(false);
                }
                else
                {
                    m_UIUI.DeviceIcon3.SetSpritePath(lockPath);
                    m_UIUI.DeviceIcon3.SetColor(ColorUtils.HexToColor("AEADA6"));
                    m_UIUI.IconLight3.SetActive(true);
                    m_UIUI.IconLight3.Play("start", isLoop:false);
                    m_UIUI.ManagedDevice3Info.SetActive(true);
                    m_UIUI.DeviceUnlockLevel3.SetText(deviceConfig.UnlockLevel[2].ToString());
                }
                break;
            case >= 2:
                m_UIUI.ManagedDevice2.SetActive(true);
                m_UIUI.ManagedDevice3.SetActive(false);
                
                if (level >= deviceConfig.UnlockLevel[1])
                {
                    m_UIUI.DeviceIcon2.SetSpritePath(mainPath);
                    m_UIUI.DeviceIcon2.SetColor(Color.white);
                    m_UIUI.IconLight2.SetActive(false);
                    m_UIUI.ManagedDevice2Info.SetActive(false);
                }
                else
                {
                    m_UIUI.DeviceIcon2.SetSpritePath(lockPath);
                    m_UIUI.DeviceIcon2.SetColor(ColorUtils.HexToColor("AEADA6"));
                    m_UIUI.IconLight2.SetActive(true);
                    m_UIUI.IconLight2.Play("start", isLoop:false);
                    m_UIUI.ManagedDevice2Info.SetActive(true);
                    m_UIUI.DeviceUnlockLevel2.SetText(deviceConfig.UnlockLevel[1].ToString());
                }
                break;
            default:
                m_UIUI.ManagedDevice2.SetActive(false);
                m_UIUI.ManagedDevice3.SetActive(false);
                break;
        }
        
        // If supervisor data already contains this device, seats 2 and 3 get the unlocked look
        // whatever the level. Their visibility still comes from the switch above.
        if (GameEntity.DataCtrl.Supervisor.ContainsDeviceId(m_Upgradeable.Id))
        {
            m_UIUI.DeviceIcon2.SetSpritePath(mainPath);
            m_UIUI.DeviceIcon2.SetColor(Color.white);
            m_UIUI.IconLight2.SetActive(false);
            m_UIUI.ManagedDevice2Info.SetActive(false);
            m_UIUI.DeviceIcon3.SetSpritePath(mainPath);
            m_UIUI.DeviceIcon3.SetColor(Color.white);
            m_UIUI.IconLight3.SetActive(false);
            m_UIUI.ManagedDevice3Info.SetActive(false);
        }
        
    }
    /// <summary>
    /// Shows profit. Non-elevator devices show processing time with only the decimals it needs: 3
    /// gives "3", 2.5 gives "2.5" and 2.25 gives "2.25". The N formats round and add group
    /// separators, so 1.234 shows as "1.23". Elevator devices show different icons and the
    /// configured elevator speed.
    /// </summary>
    private void SetDeviceInfoNode(Device device)
    {
        bool isElevatorDevice = DeviceCfgHelper.IsElevatorDevice(device.Id);
        m_UIUI.Profit_Text.SetCurrencyCountText(device.Profit, "");
        // 启用设置生产耗时节点
        if (!isElevatorDevice)
        {
            m_UIUI.DeviceInfoIcon1.SetDynamicIconPath(DynamicImageEnum.Coin);
            m_UIUI.DeviceInfoIcon2.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/UpgradeWindow/Icon_Time.png");
            if (device.ProcessingDuration % 1 == 0)
            {
                m_UIUI.ProductionDuration.SetTextID("TimeS", device.ProcessingDuration.ToString("N0"));
            }
            else if (device.ProcessingDuration * 10 % 1 == 0)
            {
                m_UIUI.ProductionDuration.SetTextID("TimeS", device.ProcessingDuration.ToString("N1"));
            }
            else
            {
                m_UIUI.ProductionDuration.SetTextID("TimeS",device.ProcessingDuration.ToString("N2"));
            }
            return;
        }
        // 电梯设备的左侧图标
        m_UIUI.DeviceInfoIcon1.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Cap.png");
        // 电梯设备的右侧加速图标
        m_UIUI.DeviceInfoIcon2.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/Common/Icon_Activity6_Speed.png");
        // 电梯设备的电梯速度
        m_UIUI.ProductionDuration.SetText($"{NormalCfgHelper.GetElevatorDeviceSpeed}");
        
    }
    /// <summary>
    /// Both are set together in OnShow (see the null case there). m_device is used for events,
    /// tower-defence range and SetClickable; m_Upgradeable is used for everything else.
    /// </summary>
    private Device m_Upgradeable { get; set; }
    private Device m_device;

    /// <summary>
    /// Any star left on "start" is moved to idle. Otherwise UpdateStarDisplay, which skips stars on
    /// "start", would leave it stuck on the next show.
    /// </summary>
    private void RefreshStarAnim()
    {
        for ( int i = 0; i < m_UIUI.Stars_HorizontalLayoutGroup.transform.childCount; i++ )
        {
            SkeletonGraphic star = m_UIUI.Stars_HorizontalLayoutGroup.transform.GetChild(i).GetComponent<SkeletonGraphic>();
            if (star.AnimationState.GetCurrent(0).Animation.Name == "start")
                star.Play("idle_unlock");
        }
    }
    /// <summary>
    /// Does nothing while the intro animation runs. Otherwise it plays the scale backward and
    /// closes when it ends. isClickable is passed to the device: false after an unlock, true for a
    /// plain dismiss.
    /// </summary>
    private void CloseSetClickable(bool isClickable)
    {
        if (!m_CanClose)
        {
            return;
        }
        m_MmfPlayer.PlayBackward(()  => CloseWindow(isClickable));
    }
    // 关闭
    private void CloseWindow(bool isClickable)
    {
        m_device.SetClickable(isClickable);
        for ( int i = 0; i < m_UIUI.Stars_HorizontalLayoutGroup.transform.childCount; i++ )
        {
            SkeletonGraphic star = m_UIUI.Stars_HorizontalLayoutGroup.transform.GetChild(i).GetComponent<SkeletonGraphic>();
            star.Stop();
            star.Play("idle_lock");
        }
        ToCloseWindow();
    }
    /// <summary>
    /// Stays zero until the first intro animation completes.
    /// </summary>
    private Vector3 m_CachedRewardFlyEffectStartPosition = Vector3.zero;

    /// <summary>
    /// If the press began at least upgradePressDuration timestamp units ago, tickMax drops from 0.1
    /// to 0.05 for the rest of the hold. Example: press stamp 100 and now 106 gives 6 ≥ 5, so it
    /// switches.
    /// </summary>
    private void OnClickCostButton()
    {
        long dbClickCheckerTimeStamp = GameEntity.DateTimeServer.TimeStamp;
        if (upgradeBtnClickStamp != 0 && dbClickCheckerTimeStamp - upgradeBtnClickStamp >= upgradePressDuration)
        {
            m_UIUI.Upgrade_ButtonPress.tickMax = tickMaxIncreaseWhenPress;
        }

        // Captured before the upgrade so the branch below reflects the level at click time and not
        // the new one.
        var isUnlocked = m_Upgradeable.Lvl > 0;
        var deviceCfg = DeviceCfgHelper.GetDeviceCfg(m_Upgradeable.Id);
       
        // Nothing happens if the coins cannot be spent.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin,m_Upgradeable.Cost))
        {
            AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.UIClickUpgrade);
            
            //升级部分
            if (m_Upgradeable is { })
            {
                //数据升级
                GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, m_Upgradeable.Id, 1);
                //设备升级,更新靠组件
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", m_Upgradeable.Id));
            }

            // First unlock: the build button is disabled so a second click cannot buy again. The
            // red dot, lock area and unlock reward are handled here. Terrain 105 builds at once;
            // elsewhere a clickable box is spawned and the build happens in its callback. The
            // window then closes with the device not clickable.
            if (!isUnlocked)
            {
                m_UIUI.Build_CostButton.Btn.interactable = false;
                
                m_Upgradeable.RedDoter.UpdateRedDot(CurrencyEnum.Coin);
                m_Upgradeable.LockArea.SetActive(false);
                m_Upgradeable.GetUnlockReward();
                if(GameEntity.Terrain.CurrentTerrainId == 105)
                {
                    m_Upgradeable.GetComponent<Ledge>().PlayUnlockSpine();
                    m_Upgradeable.Build();
                }
                else
                {
                    // Stays true until the box callback builds the device and clears it.
                    m_Upgradeable.IsBoxExist = true;
                    GameEntity.Device.CreateClickableBox(m_Upgradeable.Position,
                        "skin2",(o) =>
                        {
                            Device whichDevice =  o as Device;
                            if (whichDevice == null)
                            {
                                return;
                            }
                            whichDevice.Build();
                            whichDevice.IsBoxExist = false;
                            // The supervisor bonus popup appears only while supervisors are
                            // available.
                            if (!GameEntity.Supervisor.IsSupervisorAvailable)
                            {
                                return;
                            }

                            // 显示主管属性图标
                            async ETTask ShowSupervisorUpgradeProp()
                            {
                                var whichDeviceCfg = DeviceCfgHelper.GetDeviceCfg(whichDevice.Id);
                                var autoFollow = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab",
                                        whichDevice.transform,leastTime:1f);
                                autoFollow.OnShow(true,GamePropCfgHelper.GetPropsIconPath(15),whichDeviceCfg.SupervisorUpgradePropExtraValue,1f);
                            }
                            ShowSupervisorUpgradeProp().Coroutine();
                        },m_Upgradeable, EffectEnum.Smoke_2)
                        .Coroutine();
                    AudioCtrlExtension.Play2DAudioByTag(GameEntity.AudioCtrl, AutoPlayTag.UIBoxIdleEquipment);
               
                }
                CloseSetClickable(false);
            }
            else
            {
                // Later upgrades keep the window open: the device updates using the cached
                // fly-effect start, the panel refreshes, the effects play, and the work positions
                // are updated with SitNum - 1.
                m_Upgradeable.UpdateData(m_CachedRewardFlyEffectStartPosition);
                UpdateDisplay();
                PlayVFX();
                
                //正式开始功能
                m_Upgradeable?.UpdateWorkPositions(m_Upgradeable.SitNum - 1, true);    //补人
            }
            
            void PlayVFX()
            {
                m_UIUI.CoinsBlast.Play();
                m_UIUI.ProgressFX.Play();
            }
        }
    }

    /// <summary>
    /// 0 means no press is being timed. Otherwise it holds the timestamp when the current hold
    /// began.
    /// </summary>
    private long upgradeBtnClickStamp = 0;
    private const float DefaultTickMax = 0.1f;
    private const float tickMaxIncreaseWhenPress = 0.05f;
    private const long upgradePressDuration = 5;
    
    /// <summary>
    /// Only the first down of a hold records the start, so repeated downs do not restart the timer.
    /// </summary>
    private void UpgradeBtnDown()
    {
        long currentTimeStamp = GameEntity.DateTimeServer.TimeStamp;
        if (upgradeBtnClickStamp == 0)
        {
            upgradeBtnClickStamp = currentTimeStamp;
        }
    }
    
    private void UpgradeBtnUp()
    {
        upgradeBtnClickStamp = 0;
        m_UIUI.Upgrade_ButtonPress.tickMax = DefaultTickMax;
    }
    
    /// <summary>
    /// Closes right away, then opens the gear detail when the device's slot holds gear, or the gear
    /// bag tab when it does not.
    /// </summary>
    private void OnClickProduct()
    {
        CloseWindow(true);
        
        if(m_Upgradeable is not { } device)
        {
            return;
        }
        var slotId = BlueprintCfgHelper.GetSlotIdByDeviceId(device.Id);

        if (GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slotId, out var gearData))
        {
            GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
            {
                win.InitView(gearData,true,true);
            });
        }
        else
        {
            // 打开藏品背包
            GameEntity.MainTab.SetTab(MainTabEnum.GearBag, 2, -1);
        }
    }

    //幸运任务箱
    private void OnClickShowBoxReward()
    {
        if (!WeeklyRankCfgHelper.IsWeeklyRankActivityInProgress())
            return;

        var starCfg = DeviceCfgHelper.GetDeviceStarCfg(m_Upgradeable.Id, m_Upgradeable.Lvl == m_Upgradeable.MaxLvl ? m_Upgradeable.Lvl : m_Upgradeable.Lvl - 1);
        var rewardId = starCfg.RewardId;
        var rewardNum = starCfg.RewardNum;
        var shineNum = starCfg.WeeklyRankPointRewardCount;
        var rewardData = BasePropDetail.Create(new int[]{rewardId, 1003} , new double[]{rewardNum, shineNum});
        GameEntity.UICtrl.OpenWindow<UIRewardBubbleWindow>(win => { win.InitView(rewardData, m_UIUI.RewardIcon.transform.position);});
    }

    /// <summary>
    /// Opens the supervisor window for the supervisor configured on this device.
    /// </summary>
    private void OnClickSupervisor()
    {
        var deviceConfig = DeviceCfgHelper.GetDeviceCfg(m_Upgradeable.Id);
        GameEntity.UICtrl.OpenWindow<UISupervisorLevelUpWindow>(win =>
        {
            win.RefreshWindow(deviceConfig.SupervisorId);
        });
    }
    // 解锁提示
    private int m_UnlockTipChangeFrame = -1;
    /// <summary>
    /// An open tip is hidden by any seat click. A closed tip that changed this same frame ignores
    /// the click, so the release that closed it does not reopen it. Already unlocked seats, or
    /// devices already in supervisor data, only hide the tip. Otherwise the tip shows the seat's
    /// required level, is placed 25 units above the seat, and the per-update close check starts.
    /// </summary>
    private void OnClickManagedDevice(int index)
    {
        if (!m_UIUI.UnlockTip.gameObject.activeSelf)
        {
            if (Time.frameCount == m_UnlockTipChangeFrame)
                return;
        }
        else
        {
            HideUnlockTip();
            return;
        }

        var deviceConfig = DeviceCfgHelper.GetDeviceCfg(m_Upgradeable.Id);
        if (deviceConfig == null)
            return;
        var config = SupervisorConfigHelper.GetSupervisorConfigById(deviceConfig.SupervisorId);
        if (config == null)
            return;
        if (GameEntity.DataCtrl.Supervisor.GetNowLevelById(config.Id) >= deviceConfig.UnlockLevel[index]
            || GameEntity.DataCtrl.Supervisor.ContainsDeviceId(m_Upgradeable.Id))
        {
            HideUnlockTip();
            return;
        }
        
        m_UIUI.UnlockTip.SetActive(true);
        m_UIUI.TipDesc.SetTextID("Supervisor_Seatlock_tips",deviceConfig.UnlockLevel[index]);
        m_UnlockTipChangeFrame = Time.frameCount;
        m_UIUI.UnlockTip.rectTransform.anchoredPosition = index switch
        {
            0 => m_UIUI.ManagedDevice1.image.rectTransform.anchoredPosition,
            1 => m_UIUI.ManagedDevice2.image.rectTransform.anchoredPosition,
            2 => m_UIUI.ManagedDevice3.image.rectTransform.anchoredPosition,
            _ => throw new ArgumentOutOfRangeException(nameof(index), index, null)
        };
        m_UIUI.UnlockTip.rectTransform.AddAnchoredPosY(25f);
        if (!GameEntity.TimerCtrl.ExistTimer(checkUnlockTipCloseInUpgradeWindow))
        {
            GameEntity.TimerCtrl.AddUpdate(checkUnlockTipCloseInUpgradeWindow, CheckUnlockTipClose);
        }
    }
    private const string checkUnlockTipCloseInUpgradeWindow = "checkUnlockTipCloseInUpgradeWindow";
    /// <summary>
    /// Runs every update while the tip is open and removes itself once the tip is gone. A pointer
    /// release on a later frame than the one that opened the tip hides it, so the opening click's
    /// own release does not close it.
    /// </summary>
    private void CheckUnlockTipClose()
    {
        if (m_UIUI == null || m_UIUI.UnlockTip == null || !m_UIUI.UnlockTip.gameObject.activeSelf)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(checkUnlockTipCloseInUpgradeWindow);
            return;
        }
        if (!InputUtility.IsPointerUp())
        {
            return;
        }
        if (Time.frameCount == m_UnlockTipChangeFrame)
            return;
        HideUnlockTip();
    }
    /// <summary>
    /// Records the frame only if the tip was actually visible; the update check is removed either
    /// way.
    /// </summary>
    private void HideUnlockTip()
    {
        if (m_UIUI != null && m_UIUI.UnlockTip != null && m_UIUI.UnlockTip.gameObject.activeSelf)
        {
            m_UIUI.UnlockTip.SetActive(false);
            m_UnlockTipChangeFrame = Time.frameCount;
        }
        GameEntity.TimerCtrl.RemoveTimerByKey(checkUnlockTipCloseInUpgradeWindow);
    }
    
    /// <summary>
    /// Switches to the gear bag tab and closes without the reverse animation.
    /// </summary>
    private void OnClickBtnJump()
    {
        GameEntity.MainTab.SetTab(MainTabEnum.GearBag, -1, 1);
        ToCloseWindow();
    }

    // 显示星星更改与动效
    [EventBinding("Event_OnUpgradeStar")]
    private void OnUpgradeStar(BaseEventArgs baseEventArgs)
    {
        // 播放星星动画
        void PlayStarAnimation(int currentStarLvl)
        {
            SkeletonGraphic star =
                m_UIUI.Stars_HorizontalLayoutGroup.transform.GetChild(currentStarLvl - 1).GetComponent<SkeletonGraphic>();
            // Plays "start" once and then holds the unlocked idle. UpdateStarDisplay and
            // RefreshStarAnim both check for this "start" state.
            star.Play("start", isLoop:false).OnComplete
            (_ =>
            {
                star.Play("idle_unlock");
            });
        }
        // 播放 widthBanner 动画
        void PlayBannerAnimation(CanvasGroup cg)
        {
            // Fades in from 0 over 0.25 s, holds for 1 s, then fades out over 0.25 s: 1.5 s in
            // total.
            Sequence seq = DOTween.Sequence();
            seq.Append(cg.DOFade(1, 0.25f).ChangeStartValue(0f, -1));
            seq.AppendInterval(1);
            seq.Append(cg.DOFade(0, 0.25f));
            seq.SetAutoKill(true);
            seq.Play();
        }
        int currentStarLvl = 0;
        if (m_Upgradeable is {} device)
        {
            var curStarCfg = DeviceCfgHelper.GetDeviceStarCfg(device.Id, device.Lvl);
            m_UIUI.StarMultiple.SetTextID("UpgradeWindow_3",
                UnitUtils.ConvertCurrencyFormatDynamic(curStarCfg.StarMultiple));
            currentStarLvl = curStarCfg.StarLvl;
            switch (curStarCfg.StarSubId)
            {
                // 检测是否有增加队列数 widthBanner
                case 1:
                    PlayBannerAnimation(m_UIUI.AddWorkingPosition);
                    break;
                case > 1:
                    var preStarCfg = DeviceCfgHelper.GetDeviceStarCfg(device.Id, device.Lvl - 1);
                    if (curStarCfg.SitNum > preStarCfg.SitNum)
                    {
                        PlayBannerAnimation(m_UIUI.AddWorkingPosition);
                    }
                    break;
                default:
                    break;
            }
        
            // 检测是否有加倍widthBanner
            PlayBannerAnimation(m_UIUI.DoubleProfit);
        }
        //播放星星动画
        PlayStarAnimation(currentStarLvl);
    } 
    
    /// <summary>
    /// Supervisor level or star changes alter income and seat unlocks, so the whole panel is
    /// rebuilt.
    /// </summary>
    [EventBinding("Supervisor_LevelUp")]
    [EventBinding("Supervisor_StarUp")]
    void OnSupervisorLevelUp(BaseEventArgs args)
    {
        UpdateDisplay();
    }
    /// <summary>
    /// Only the upgrade panel's name is re-translated; the unlock panel's name keeps its text until
    /// the next UpdateDisplay.
    /// </summary>
    [EventBinding("Event_Change_Language")]
    void OnLanguageChange(BaseEventArgs args)
    {
        string name = GameEntity.LanguageCtrl.GetById(m_Upgradeable.Name);
        m_UIUI.Name_Upgrade.text = name;
    }

    
}
