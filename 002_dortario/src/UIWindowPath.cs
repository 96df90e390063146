/// <summary>
/// Declares compile-time string constants, each the Unity project-relative path of one prefab:
/// rooted at "Assets/", separated by forward slashes and ending in ".prefab". Callers name a member
/// such as UIWindowPath.MainWindow instead of typing the path. The class has no fields, methods or
/// state, because const members are implicitly static, so an instance would carry nothing. C#
/// copies a const value into every call site when it compiles, so an edited path reaches another
/// assembly only after that assembly is rebuilt. Most paths sit under Assets/ResBundles/Prefabs/UI,
/// a few sit under Prefabs/AutoFollow or Prefabs/Coach, and two sit under Assets/Resources/UI.
/// </summary>
public class UIWindowPath{
  /// <summary>
  /// Each value is a full path, not a bare file name, so the folder chain, file name, letter case
  /// and ".prefab" extension must all match the asset as stored. If the prefab is moved or renamed
  /// in the project, this string no longer names it until it is edited to match. C# string equality
  /// and the default Dictionary&lt;string, T&gt; comparer are ordinal and case-sensitive, so two
  /// paths that differ in one letter's case count as different keys. Because these are constants,
  /// they can also serve as switch case labels or attribute arguments.
  /// </summary>
  public const string MainWindow = "Assets/ResBundles/Prefabs/UI/MainWindow.prefab";
  public const string ItemUpgrade = "Assets/ResBundles/Prefabs/UI/ItemUpgrade.prefab";
  /// <summary>
  /// The digit is part of the file name, not an index computed anywhere here. UIUpgrade1 to
  /// UIUpgrade3 are three separate prefabs, and UIUpgrade4 and UIUpgrade5 are declared further down
  /// rather than beside them. UIUpgrade1Item and UIUpgrade3Item are separate constants again, each
  /// naming its own file.
  /// </summary>
  public const string UIUpgrade1 = "Assets/ResBundles/Prefabs/UI/UIUpgrade1.prefab";
  public const string UIUpgrade2 = "Assets/ResBundles/Prefabs/UI/UIUpgrade2.prefab";
  public const string UIUpgrade3 = "Assets/ResBundles/Prefabs/UI/UIUpgrade3.prefab";
  public const string UIGuide = "Assets/ResBundles/Prefabs/UI/UIGuide.prefab";
  public const string ItemTip = "Assets/ResBundles/Prefabs/UI/ItemTip.prefab";
  public const string ItemTipMoney = "Assets/ResBundles/Prefabs/UI/ItemTipMoney.prefab";
  public const string ItemLoading = "Assets/ResBundles/Prefabs/UI/ItemLoading.prefab";
  public const string ItemBtnLoading = "Assets/ResBundles/Prefabs/UI/ItemBtnLoading.prefab";
  public const string ItemTipLow = "Assets/ResBundles/Prefabs/UI/ItemTipLow.prefab";
  public const string UIChallengeTaskSelect = "Assets/ResBundles/Prefabs/UI/UIChallengeTaskSelect.prefab";
  public const string UIChallengeSuccess = "Assets/ResBundles/Prefabs/UI/UIChallengeSuccess.prefab";
  public const string UIChallengeView = "Assets/ResBundles/Prefabs/UI/UIChallengeView.prefab";
  public const string UIChallengeFail = "Assets/ResBundles/Prefabs/UI/UIChallengeFail.prefab";
  public const string UIChallengePloy = "Assets/ResBundles/Prefabs/UI/UIChallengePloy.prefab";
  public const string UIRankStarItem = "Assets/ResBundles/Prefabs/UI/UIRankStarItem.prefab";
  public const string UIUpgrade3Item = "Assets/ResBundles/Prefabs/UI/UIUpgrade3Item.prefab";
  public const string ManagementWindow = "Assets/ResBundles/Prefabs/UI/ManagementWindow.prefab";
  public const string ManagementRecruitElement = "Assets/ResBundles/Prefabs/UI/ManagementRecruitElement.prefab";
  public const string UIUpgrade5 = "Assets/ResBundles/Prefabs/UI/UIUpgrade5.prefab";
  public const string ItemUpgrade2 = "Assets/ResBundles/Prefabs/UI/ItemUpgrade2.prefab";
  public const string UIRewardAds = "Assets/ResBundles/Prefabs/UI/UIRewardAds.prefab";
  public const string UITaskInfo = "Assets/ResBundles/Prefabs/UI/UITaskInfo.prefab";
  public const string VideoButton = "Assets/ResBundles/Prefabs/UI/VideoButton.prefab";
  public const string UILogin = "Assets/ResBundles/Prefabs/UI/UILogin.prefab";
  public const string UIUpgrade1Item = "Assets/ResBundles/Prefabs/UI/UIUpgrade1Item.prefab";
  public const string UIChallengeTaskCoolTime = "Assets/ResBundles/Prefabs/UI/UIChallengeTaskCoolTime.prefab";
  public const string ItemLeaderHead = "Assets/ResBundles/Prefabs/UI/ItemLeaderHead.prefab";
  public const string ItemChallengeSpeedBtn = "Assets/ResBundles/Prefabs/UI/ItemChallengeSpeedBtn.prefab";
  public const string ManagementBuildElement = "Assets/ResBundles/Prefabs/UI/ManagementBuildElement.prefab";
  public const string ItemLeaderBigHead = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHead.prefab";
  public const string ItemLeaderBigHeadGroup = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHeadGroup.prefab";
  public const string UICoachManage1 = "Assets/ResBundles/Prefabs/UI/UICoachManage1.prefab";
  public const string UICoachManage2 = "Assets/ResBundles/Prefabs/UI/UICoachManage2.prefab";
  public const string UIAssignmentConfirmation = "Assets/ResBundles/Prefabs/UI/UIAssignmentConfirmation.prefab";
  public const string UICoachUpgradeLv = "Assets/ResBundles/Prefabs/UI/UICoachUpgradeLv.prefab";
  public const string SkillNodeItem = "Assets/ResBundles/Prefabs/UI/SkillNodeItem.prefab";
  public const string UICoachUpgradeStar = "Assets/ResBundles/Prefabs/UI/UICoachUpgradeStar.prefab";
  public const string UIDouble = "Assets/ResBundles/Prefabs/UI/UIDouble.prefab";
  /// <summary>
  /// Three settings-related constants name three different files: this one directly under
  /// Prefabs/UI, UISettingWindow under Prefabs/UI/Setting and UISettingGroupWindow under
  /// Prefabs/UI/MainWindow. Changing one of them leaves the other two pointing where they did.
  /// </summary>
  public const string UISetting = "Assets/ResBundles/Prefabs/UI/UISetting.prefab";
  public const string UICloudSaveFadeback = "Assets/ResBundles/Prefabs/UI/UICloudSaveFadeback.prefab";
  public const string UICloudSaveLoginOut = "Assets/ResBundles/Prefabs/UI/UICloudSaveLoginOut.prefab";
  public const string UICloudSaveDataRecovery = "Assets/ResBundles/Prefabs/UI/UICloudSaveDataRecovery.prefab";
  public const string UIOffline = "Assets/ResBundles/Prefabs/UI/UIOffline.prefab";
  /// <summary>
  /// Names the prefab directly under Prefabs/UI. UITurntableWindow and UITurntableRewardWindow,
  /// declared later, live in a Prefabs/UI/TurntableWindow folder, so here the same word is a file
  /// name and there it is a folder name; the constants have unequal values.
  /// </summary>
  public const string TurntableWindow = "Assets/ResBundles/Prefabs/UI/TurntableWindow.prefab";
  public const string UICoinNotEnough = "Assets/ResBundles/Prefabs/UI/UICoinNotEnough.prefab";
  public const string UIBlindBox = "Assets/ResBundles/Prefabs/UI/UIBlindBox.prefab";
  public const string UIBlindBoxItem = "Assets/ResBundles/Prefabs/UI/UIBlindBoxItem.prefab";
  public const string UIWorkerNotEnough = "Assets/ResBundles/Prefabs/UI/UIWorkerNotEnough.prefab";
  public const string UICommonConfirm = "Assets/ResBundles/Prefabs/UI/UICommonConfirm.prefab";
  public const string ItemLeaderHead1 = "Assets/ResBundles/Prefabs/UI/ItemLeaderHead1.prefab";
  public const string ItemReward = "Assets/ResBundles/Prefabs/UI/ItemReward.prefab";
  public const string ItemChallengeFailUpgrade = "Assets/ResBundles/Prefabs/UI/ItemChallengeFailUpgrade.prefab";
  public const string UICoachManage3 = "Assets/ResBundles/Prefabs/UI/UICoachManage3.prefab";
  public const string ItemLeaderBigHead1 = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHead1.prefab";
  public const string ItemLeaderBigHeadGroup1 = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHeadGroup1.prefab";
  public const string ItemLeaderBigHeadGroup2 = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHeadGroup2.prefab";
  public const string ItemLeaderBigHead2 = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHead2.prefab";
  public const string ItemStar = "Assets/ResBundles/Prefabs/UI/ItemStar.prefab";
  public const string ItemStar1 = "Assets/ResBundles/Prefabs/UI/ItemStar1.prefab";
  public const string StarNodeItem = "Assets/ResBundles/Prefabs/UI/StarNodeItem.prefab";
  /// <summary>
  /// Points to UIStore.prefab directly under Prefabs/UI. UIStoreWindow, declared later, points to a
  /// different file inside Prefabs/UI/Store, so the two are not interchangeable.
  /// </summary>
  public const string UIStore = "Assets/ResBundles/Prefabs/UI/UIStore.prefab";
  public const string UIStoreCoachBox = "Assets/ResBundles/Prefabs/UI/UIStoreCoachBox.prefab";
  public const string UICoachBoxReward = "Assets/ResBundles/Prefabs/UI/UICoachBoxReward.prefab";
  public const string UpgradeRankFinishTip = "Assets/ResBundles/Prefabs/UI/UpgradeRankFinishTip.prefab";
  public const string UICoachBoxCardItem = "Assets/ResBundles/Prefabs/UI/UICoachBoxCardItem.prefab";
  public const string UIUpgrade4 = "Assets/ResBundles/Prefabs/UI/UIUpgrade4.prefab";
  public const string UIActivityMeet = "Assets/ResBundles/Prefabs/UI/UIActivityMeet.prefab";
  public const string UIActivityMeetReward = "Assets/ResBundles/Prefabs/UI/UIActivityMeetReward.prefab";
  public const string UIStarDesc = "Assets/ResBundles/Prefabs/UI/UIStarDesc.prefab";
  public const string ItemTipAdvertising = "Assets/ResBundles/Prefabs/UI/ItemTipAdvertising.prefab";
  public const string HorizontalTip = "Assets/ResBundles/Prefabs/UI/HorizontalTip.prefab";
  public const string UIBoxInfo = "Assets/ResBundles/Prefabs/UI/UIBoxInfo.prefab";
  public const string TxtTip = "Assets/ResBundles/Prefabs/UI/TxtTip.prefab";
  public const string UICommonNotification = "Assets/ResBundles/Prefabs/UI/UICommonNotification.prefab";
  public const string UIWorkerTempAdd = "Assets/ResBundles/Prefabs/UI/UIWorkerTempAdd.prefab";
  public const string UICapAdd = "Assets/ResBundles/Prefabs/UI/UICapAdd.prefab";
  /// <summary>
  /// The path runs through Prefabs/Coach, not Prefabs/UI, even though the surrounding entries are
  /// UI prefabs. Code that builds or checks a folder from these constants cannot assume the UI
  /// segment for every member.
  /// </summary>
  public const string Coach1 = "Assets/ResBundles/Prefabs/Coach/Coach1.prefab";
  public const string UICoachPiece = "Assets/ResBundles/Prefabs/UI/UICoachPiece.prefab";
  public const string UIPowerDesc = "Assets/ResBundles/Prefabs/UI/UIPowerDesc.prefab";
  public const string UIUpgradeRankSpeedUp = "Assets/ResBundles/Prefabs/UI/UIUpgradeRankSpeedUp.prefab";
  public const string UITaskButton = "Assets/ResBundles/Prefabs/UI/UITaskButton.prefab";
  public const string UIStoreBuilderItem = "Assets/ResBundles/Prefabs/UI/UIStoreBuilderItem.prefab";
  public const string UIStoreIncomeManagerItem = "Assets/ResBundles/Prefabs/UI/UIStoreIncomeManagerItem.prefab";
  public const string UIStoreVaultManagerItem = "Assets/ResBundles/Prefabs/UI/UIStoreVaultManagerItem.prefab";
  public const string UIStoreManager = "Assets/ResBundles/Prefabs/UI/UIStoreManager.prefab";
  public const string UIStoreManagerItem = "Assets/ResBundles/Prefabs/UI/UIStoreManagerItem.prefab";
  public const string UIStoreDiamondItem = "Assets/ResBundles/Prefabs/UI/UIStoreDiamondItem.prefab";
  public const string UIStoreCoin = "Assets/ResBundles/Prefabs/UI/UIStoreCoin.prefab";
  public const string UIStoreCoinItem = "Assets/ResBundles/Prefabs/UI/UIStoreCoinItem.prefab";
  public const string UIStoreMetalItem = "Assets/ResBundles/Prefabs/UI/UIStoreMetalItem.prefab";
  public const string UIBuyNoAds = "Assets/ResBundles/Prefabs/UI/UIBuyNoAds.prefab";
  public const string UIStoreManagerBundleItem = "Assets/ResBundles/Prefabs/UI/UIStoreManagerBundleItem.prefab";
  public const string UICoinCapacityWarn = "Assets/ResBundles/Prefabs/UI/UICoinCapacityWarn.prefab";
  public const string UIRemoveAdJumpElement = "Assets/ResBundles/Prefabs/UI/UIRemoveAdJumpElement.prefab";
  public const string UIManagerJumpElement = "Assets/ResBundles/Prefabs/UI/UIManagerJumpElement.prefab";
  /// <summary>
  /// UIGiftPackWindow2, declared later, names a separate file in the same folder. The trailing
  /// digit is part of that file's name, not a variant chosen at run time.
  /// </summary>
  public const string UIGiftPackWindow = "Assets/ResBundles/Prefabs/UI/UIGiftPackWindow.prefab";
  public const string UINoAdNotice = "Assets/ResBundles/Prefabs/UI/UINoAdNotice.prefab";
  public const string RewardItemManager = "Assets/ResBundles/Prefabs/UI/RewardItemManager.prefab";
  public const string RewardItemCommon = "Assets/ResBundles/Prefabs/UI/RewardItemCommon.prefab";
  public const string UITaskInfo_Multiply = "Assets/ResBundles/Prefabs/UI/UITaskInfo_Multiply.prefab";
  public const string UITaskInfo_Slot = "Assets/ResBundles/Prefabs/UI/UITaskInfo_Slot.prefab";
  public const string UITaskDoubleRewardWindow = "Assets/ResBundles/Prefabs/UI/UITaskDoubleRewardWindow.prefab";
  public const string UITaskBoxReward = "Assets/ResBundles/Prefabs/UI/UITaskBoxReward.prefab";
  public const string UITaskBoxCardItem = "Assets/ResBundles/Prefabs/UI/UITaskBoxCardItem.prefab";
  public const string UITaskInfoMulti = "Assets/ResBundles/Prefabs/UI/UITaskInfoMulti.prefab";
  public const string UIRewardItemCommon = "Assets/ResBundles/Prefabs/UI/UIRewardItemCommon.prefab";
  public const string UIRewardItemManager = "Assets/ResBundles/Prefabs/UI/UIRewardItemManager.prefab";
  public const string UITroopsTreasureBox = "Assets/ResBundles/Prefabs/UI/UITroopsTreasureBox.prefab";
  public const string UICoachChangeCheck = "Assets/ResBundles/Prefabs/UI/UICoachChangeCheck.prefab";
  public const string ItemStar2 = "Assets/ResBundles/Prefabs/UI/ItemStar2.prefab";
  public const string RankSkillItem = "Assets/ResBundles/Prefabs/UI/RankSkillItem.prefab";
  public const string UISupplyNotEnough = "Assets/ResBundles/Prefabs/UI/UISupplyNotEnough.prefab";
  public const string PowerDetailItem = "Assets/ResBundles/Prefabs/UI/PowerDetailItem.prefab";
  public const string UIVenuePowerDetail = "Assets/ResBundles/Prefabs/UI/UIVenuePowerDetail.prefab";
  public const string MoraleDetailItem = "Assets/ResBundles/Prefabs/UI/MoraleDetailItem.prefab";
  public const string UIVenueMoraleDetail = "Assets/ResBundles/Prefabs/UI/UIVenueMoraleDetail.prefab";
  public const string ItemLeaderSmallHead = "Assets/ResBundles/Prefabs/UI/ItemLeaderSmallHead.prefab";
  public const string UILowMoraleNotice = "Assets/ResBundles/Prefabs/UI/UILowMoraleNotice.prefab";
  public const string UIVenueExerciseDetail = "Assets/ResBundles/Prefabs/UI/UIVenueExerciseDetail.prefab";
  public const string UICoachAssign = "Assets/ResBundles/Prefabs/UI/UICoachAssign.prefab";
  public const string ItemLeaderSmallHead1 = "Assets/ResBundles/Prefabs/UI/ItemLeaderSmallHead1.prefab";
  public const string SoldierBigIllustration = "Assets/ResBundles/Prefabs/UI/SoldierBigIllustration.prefab";
  public const string ItemSoldierHead = "Assets/ResBundles/Prefabs/UI/ItemSoldierHead.prefab";
  public const string ItemSoldierHeadGroup = "Assets/ResBundles/Prefabs/UI/ItemSoldierHeadGroup.prefab";
  public const string ItemMedal = "Assets/ResBundles/Prefabs/UI/ItemMedal.prefab";
  /// <summary>
  /// The identifier starts with a lower-case letter to match the file name exactly.
  /// scrollViewSlot2, declared further down, is a separate prefab in the same folder.
  /// </summary>
  public const string scrollViewSlot = "Assets/ResBundles/Prefabs/UI/scrollViewSlot.prefab";
  public const string ItemStarCoachUpgradeLv = "Assets/ResBundles/Prefabs/UI/ItemStarCoachUpgradeLv.prefab";
  public const string SoldierDetailReward = "Assets/ResBundles/Prefabs/UI/SoldierDetailReward.prefab";
  public const string SoldierDetailWindow = "Assets/ResBundles/Prefabs/UI/SoldierDetailWindow.prefab";
  public const string ItemMedal2 = "Assets/ResBundles/Prefabs/UI/ItemMedal2.prefab";
  public const string BigMapNodeItem = "Assets/ResBundles/Prefabs/UI/BigMapNodeItem.prefab";
  public const string UIChallengeBigMap = "Assets/ResBundles/Prefabs/UI/UIChallengeBigMap.prefab";
  public const string ChallengeLevelItem = "Assets/ResBundles/Prefabs/UI/ChallengeLevelItem.prefab";
  public const string ChallengeLevelMap1 = "Assets/ResBundles/Prefabs/UI/ChallengeLevelMap1.prefab";
  public const string UIChallengeLevelMap = "Assets/ResBundles/Prefabs/UI/UIChallengeLevelMap.prefab";
  public const string UIExplosionTip = "Assets/ResBundles/Prefabs/UI/UIExplosionTip.prefab";
  public const string UIExplosionCheck = "Assets/ResBundles/Prefabs/UI/UIExplosionCheck.prefab";
  public const string UIResourceNotEnough = "Assets/ResBundles/Prefabs/UI/UIResourceNotEnough.prefab";
  public const string UIStoreSupplyItem = "Assets/ResBundles/Prefabs/UI/UIStoreSupplyItem.prefab";
  /// <summary>
  /// This is the first path under Prefabs/AutoFollow, a sibling of the UI folder. Entries from that
  /// folder are scattered through the class rather than grouped, for example LeaderFollowHp,
  /// TerrainUnlockInfo, RecruitSoldierIcon, OfficerIcon and WarehouseItem. Only the path string
  /// shows which folder an entry belongs to.
  /// </summary>
  public const string MoraleBar = "Assets/ResBundles/Prefabs/AutoFollow/MoraleBar.prefab";
  public const string LeaderFollowHp = "Assets/ResBundles/Prefabs/AutoFollow/LeaderFollowHp.prefab";
  public const string AttributeTypeTip = "Assets/ResBundles/Prefabs/UI/AttributeTypeTip.prefab";
  public const string UIBuilderJumpElement = "Assets/ResBundles/Prefabs/UI/UIBuilderJumpElement.prefab";
  public const string TestCoachBoxWindow = "Assets/ResBundles/Prefabs/UI/TestCoachBoxWindow.prefab";
  public const string UpgradeRankContent = "Assets/ResBundles/Prefabs/UI/UpgradeRankContent.prefab";
  public const string UpgradeRankContentExercise = "Assets/ResBundles/Prefabs/UI/UpgradeRankContentExercise.prefab";
  public const string UIMiniTaskElement = "Assets/ResBundles/Prefabs/UI/UIMiniTaskElement.prefab";
  public const string UIQuitGame = "Assets/ResBundles/Prefabs/UI/UIQuitGame.prefab";
  public const string UIComment = "Assets/ResBundles/Prefabs/UI/UIComment.prefab";

  public const string UIDailyActiveTask = "Assets/ResBundles/Prefabs/UI/UIDailyActiveTask.prefab";
  public const string UITaskInfo_Slot_Complete = "Assets/ResBundles/Prefabs/UI/UITaskInfo_Slot_Complete.prefab";

  public const string UITaskInfo_Slots = "Assets/ResBundles/Prefabs/UI/UITaskInfo_Slots.prefab";
  public const string UITaskRewardCheckItem = "Assets/ResBundles/Prefabs/UI/UITaskRewardCheckItem.prefab";
  public const string UIDailyActiveTaskSlot = "Assets/ResBundles/Prefabs/UI/UIDailyActiveTaskSlot.prefab";
  // 盲盒
  public const string UIFlipBox = "Assets/ResBundles/Prefabs/UI/UIFlipBox.prefab";
  /// <summary>
  /// This FlipBox group sits directly in Prefabs/UI. A second group with Window-suffixed names
  /// (UIFlipBoxStartWindow, UIFlipBoxWindow, UIFlipBoxFailWindow, UIFlipBoxAwardWindow) lives in
  /// Prefabs/UI/FlipBox, and each constant in one group has a different value from its counterpart
  /// in the other.
  /// </summary>
  public const string UIFlipBoxStart = "Assets/ResBundles/Prefabs/UI/UIFlipBoxStart.prefab";
  public const string UIFlipBoxAward = "Assets/ResBundles/Prefabs/UI/UIFlipBoxAward.prefab";
  public const string UIFlipBoxFail = "Assets/ResBundles/Prefabs/UI/UIFlipBoxFail.prefab";
  public const string UIFlipBoxItem = "Assets/ResBundles/Prefabs/UI/UIFlipBoxItem.prefab";
  // 流水线
  public const string UIConveyor = "Assets/ResBundles/Prefabs/UI/UIConveyor.prefab";
  public const string UIConveyorRewardItem = "Assets/ResBundles/Prefabs/UI/UIConveyorRewardItem.prefab";
  public const string UIConveyorItemRewardNode = "Assets/ResBundles/Prefabs/UI/UIConveyorItemRewardNode.prefab";
  // 流水线结束
  public const string RewardTips = "Assets/ResBundles/Prefabs/UI/RewardTips.prefab";
  // 募兵--规则
  public const string UIRecruitSoliderContent = "Assets/ResBundles/Prefabs/UI/UIRecruitSoliderContent.prefab";
  /// <summary>
  /// The identifier and the file name both spell "Solider", and the string must keep that spelling
  /// to match the file. UIRecruitSoldierContent, declared later and spelled "Soldier", is a
  /// different path from UIRecruitSoliderContent; the two are not aliases of each other.
  /// </summary>
  public const string UIRecruitSoliderQuit = "Assets/ResBundles/Prefabs/UI/UIRecruitSoliderQuit.prefab";
  public const string UIRecruitSoliderContinue = "Assets/ResBundles/Prefabs/UI/UIRecruitSoliderContinue.prefab";

  // 募兵
  public const string UIRecruitSlot = "Assets/ResBundles/Prefabs/UI/UIRecruitSlot.prefab";
  public const string ItemSoldierHead2 = "Assets/ResBundles/Prefabs/UI/ItemSoldierHead2.prefab";
  public const string scrollViewSlot2 = "Assets/ResBundles/Prefabs/UI/scrollViewSlot2.prefab";
  public const string UISoliderDetail = "Assets/ResBundles/Prefabs/UI/UISoliderDetail.prefab";
  public const string UIRecruitDetail = "Assets/ResBundles/Prefabs/UI/UIRecruitDetail.prefab";
  public const string ItemStar3 = "Assets/ResBundles/Prefabs/UI/ItemStar3.prefab";
  public const string ItemStar4 = "Assets/ResBundles/Prefabs/UI/ItemStar4.prefab";
  public const string VenuePowerDetailItem = "Assets/ResBundles/Prefabs/UI/VenuePowerDetailItem.prefab";
  public const string ItemCustomerStar = "Assets/ResBundles/Prefabs/UI/ItemCustomerStar.prefab";
  public const string SoldierHeadItem = "Assets/ResBundles/Prefabs/UI/SoldierHeadItem.prefab";
  public const string RecruitSoldierInfo = "Assets/ResBundles/Prefabs/UI/RecruitSoldierInfo.prefab";
  public const string UIRecruitSuccess = "Assets/ResBundles/Prefabs/UI/UIRecruitSuccess.prefab";
  public const string UISoldierStarUpSuccess = "Assets/ResBundles/Prefabs/UI/UISoldierStarUpSuccess.prefab";

  /// <summary>
  /// Points to BigMapWindow.prefab directly under Prefabs/UI. UIBigMapWindow names a different file
  /// under Prefabs/UI/Terrain, and UIChallengeBigMap is a third.
  /// </summary>
  public const string BigMapWindow = "Assets/ResBundles/Prefabs/UI/BigMapWindow.prefab";
  public const string UIStrongHoldDetail = "Assets/ResBundles/Prefabs/UI/UIStrongHoldDetail.prefab";
  public const string RankListItem = "Assets/ResBundles/Prefabs/UI/RankListItem.prefab";
  public const string UIForceValueRankList = "Assets/ResBundles/Prefabs/UI/UIForceValueRankList.prefab";
  public const string TerrainUnlockInfo = "Assets/ResBundles/Prefabs/AutoFollow/TerrainUnlockInfo.prefab";
  public const string TerrainInfoItem = "Assets/ResBundles/Prefabs/UI/TerrainInfoItem.prefab";
  public const string UIChangeTerrain = "Assets/ResBundles/Prefabs/UI/UIChangeTerrain.prefab";

  public const string StrongHoldIcon = "Assets/ResBundles/Prefabs/UI/StrongHoldIcon.prefab";
  public const string CharacterPortrait = "Assets/ResBundles/Prefabs/UI/CharacterPortrait.prefab";

  public const string RecruitSoldierIcon = "Assets/ResBundles/Prefabs/AutoFollow/RecruitSoldierIcon.prefab";

  public const string CommonPropTip = "Assets/ResBundles/Prefabs/UI/CommonPropTip.prefab";
  public const string CommonPropTipLow = "Assets/ResBundles/Prefabs/UI/CommonPropTipLow.prefab";

  public const string UIForceDesc = "Assets/ResBundles/Prefabs/UI/UIForceDesc.prefab";

  public const string UITroopsTreasureBoxBuyRewards = "Assets/ResBundles/Prefabs/UI/UITroopsTreasureBoxBuyRewards.prefab";
  public const string PowerRoomElement = "Assets/ResBundles/Prefabs/UI/PowerRoomElement.prefab";
  public const string UIIncomeTip = "Assets/ResBundles/Prefabs/UI/UIIncomeTip.prefab";
  public const string UISkillItemTip = "Assets/ResBundles/Prefabs/UI/UISkillItemTip.prefab";
  public const string VenueSoliderInfoElement = "Assets/ResBundles/Prefabs/UI/VenueSoliderInfoElement.prefab";

  public const string SoliderRankTaskItem = "Assets/ResBundles/Prefabs/UI/SoliderRankTaskItem.prefab";

  public const string VenueSkillItem = "Assets/ResBundles/Prefabs/UI/VenueSkillItem.prefab";
  public const string UIVenueSkillUpgrade = "Assets/ResBundles/Prefabs/UI/UIVenueSkillUpgrade.prefab";
  public const string UIUpgradeSkillSpeedUp = "Assets/ResBundles/Prefabs/UI/UIUpgradeSkillSpeedUp.prefab";
  public const string UICurRecruittingSoliderDesc = "Assets/ResBundles/Prefabs/UI/UICurRecruittingSoliderDesc.prefab";

  public const string RandomEventIcon = "Assets/ResBundles/Prefabs/AutoFollow/RandomEventIcon.prefab";
  public const string venueCoachAddPowerItem = "Assets/ResBundles/Prefabs/UI/venueCoachAddPowerItem.prefab";
  public const string UICeilingTip = "Assets/ResBundles/Prefabs/UI/UICeilingTip.prefab";
  public const string UIStoreExpBook = "Assets/ResBundles/Prefabs/UI/UIStoreExpBook.prefab";
  public const string UIStoreExpBookItem = "Assets/ResBundles/Prefabs/UI/UIStoreExpBookItem.prefab";
  public const string UIRandomEvent = "Assets/ResBundles/Prefabs/UI/UIRandomEvent.prefab";
  public const string UICoinGiftPackWindow = "Assets/ResBundles/Prefabs/UI/UICoinGiftPackWindow.prefab";
  /// <summary>
  /// Differs from venueCoachAddPowerItem, declared a few lines above, only in the case of its first
  /// letter, both in the identifier and in the file name. C# identifiers and ordinal string
  /// comparison are case-sensitive, so these are two separate members with unequal values, and
  /// callers pick one by exact spelling.
  /// </summary>
  public const string VenueCoachAddPowerItem = "Assets/ResBundles/Prefabs/UI/VenueCoachAddPowerItem.prefab";
  public const string VenueCoachAddPowerObj = "Assets/ResBundles/Prefabs/UI/VenueCoachAddPowerObj.prefab";
  public const string VenueCoachElement = "Assets/ResBundles/Prefabs/UI/VenueCoachElement.prefab";

  public const string UISoldierIllustrationDetail = "Assets/ResBundles/Prefabs/UI/UISoldierIllustrationDetail.prefab";
  public const string ItemCustomerPrize = "Assets/ResBundles/Prefabs/UI/ItemCustomerPrize.prefab";
  public const string VenueInfoTip = "Assets/ResBundles/Prefabs/UI/VenueInfoTip.prefab";
  public const string ShowSmallItem = "Assets/ResBundles/Prefabs/UI/ShowSmallItem.prefab";

  // 军令许诺相关
  public const string UIMilitaryOrder = "Assets/ResBundles/Prefabs/UI/UIMilitaryOrder.prefab";
  public const string MilitaryOrderTargetItem = "Assets/ResBundles/Prefabs/UI/MilitaryOrderTargetItem.prefab";
  public const string MainMilitaryOrderBtn = "Assets/ResBundles/Prefabs/UI/MainMilitaryOrderBtn.prefab";
  public const string StarUnlockTip = "Assets/ResBundles/Prefabs/UI/StarUnlockTip.prefab";
  public const string OrderTargetIcon = "Assets/ResBundles/Prefabs/UI/OrderTargetIcon.prefab";
  public const string OfficerIcon = "Assets/ResBundles/Prefabs/AutoFollow/OfficerIcon.prefab";
  public const string UIPeopleDes = "Assets/ResBundles/Prefabs/UI/UIPeopleDes.prefab";
  public const string PeopleVenueItem = "Assets/ResBundles/Prefabs/UI/PeopleVenueItem.prefab";
  public const string OrderSoldierHeadElement = "Assets/ResBundles/Prefabs/UI/OrderSoldierHeadElement.prefab";
  public const string ItemCustomerPrize2 = "Assets/ResBundles/Prefabs/UI/ItemCustomerPrize2.prefab";
  public const string UILittlePowerDesc = "Assets/ResBundles/Prefabs/UI/UILittlePowerDesc.prefab";
  public const string ChallengeHpItem = "Assets/ResBundles/Prefabs/UI/ChallengeHpItem.prefab";
  public const string UITroopsIncomeAdvance = "Assets/ResBundles/Prefabs/UI/UITroopsIncomeAdvance.prefab";
  public const string UIGetNewSoldier = "Assets/ResBundles/Prefabs/UI/UIGetNewSoldier.prefab";
  public const string UILittleAtkDesc = "Assets/ResBundles/Prefabs/UI/UILittleAtkDesc.prefab";
  public const string UISoldierPowerBoost = "Assets/ResBundles/Prefabs/UI/UISoldierPowerBoost.prefab";
  public const string UICheckIn = "Assets/ResBundles/Prefabs/UI/UICheckIn.prefab";
  public const string UIPowerRoom = "Assets/ResBundles/Prefabs/UI/UIPowerRoom.prefab";
  public const string rightTopSysNode = "Assets/ResBundles/Prefabs/UI/rightTopSysNode.prefab";

  public const string UIBuyVip = "Assets/ResBundles/Prefabs/UI/UIBuyVip.prefab";
  public const string VipRewardItem = "Assets/ResBundles/Prefabs/UI/VipRewardItem.prefab";
  public const string UIVipNotice = "Assets/ResBundles/Prefabs/UI/UIVipNotice.prefab";


  public const string UIBattlePassBuyVipPanel = "Assets/ResBundles/Prefabs/UI/UIBattlePassBuyVipPanel.prefab";
  public const string UIBattlePassRewardIconItem = "Assets/ResBundles/Prefabs/UI/UIBattlePassRewardIconItem.prefab";
  public const string UIBattlePassPanel = "Assets/ResBundles/Prefabs/UI/UIBattlePassPanel.prefab";
  public const string UIBattlePassTaskSub = "Assets/ResBundles/Prefabs/UI/UIBattlePassTaskSub.prefab";
  public const string UICommonRewardBoxItem = "Assets/ResBundles/Prefabs/UI/UICommonRewardBoxItem.prefab";

  public const string MainVipRewardBtn = "Assets/ResBundles/Prefabs/UI/MainVipRewardBtn.prefab";
  public const string UIFirstPayBundle = "Assets/ResBundles/Prefabs/UI/UIFirstPayBundle.prefab";
  public const string UIRewardItemCoachPiece = "Assets/ResBundles/Prefabs/UI/UIRewardItemCoachPiece.prefab";
  public const string UIBattlePassRewardSub = "Assets/ResBundles/Prefabs/UI/UIBattlePassRewardSub.prefab";
  public const string UIBattlePassRewardItem = "Assets/ResBundles/Prefabs/UI/UIBattlePassRewardItem.prefab";
  public const string UICoachBundle1 = "Assets/ResBundles/Prefabs/UI/UICoachBundle1.prefab";
  public const string UICoachBundle2 = "Assets/ResBundles/Prefabs/UI/UICoachBundle2.prefab";
  public const string UpgradeRankElement = "Assets/ResBundles/Prefabs/UI/UpgradeRankElement.prefab";
  public const string UIBattlePassTaskItem = "Assets/ResBundles/Prefabs/UI/UIBattlePassTaskItem.prefab";
  public const string UITrainningSoldierWindow = "Assets/ResBundles/Prefabs/UI/UITrainningSoldierWindow.prefab";
  public const string VenuePower2Element = "Assets/ResBundles/Prefabs/UI/VenuePower2Element.prefab";
  
  public const string ExerciseVenueItem = "Assets/ResBundles/Prefabs/UI/ExerciseVenueItem.prefab";
  public const string UIBattlePassBuyLvPanel = "Assets/ResBundles/Prefabs/UI/UIBattlePassBuyLvPanel.prefab";
  public const string ExpBookElement = "Assets/ResBundles/Prefabs/UI/ExpBookElement.prefab";
  
  public const string UICommonGuideCirclePanel = "Assets/ResBundles/Prefabs/UI/UICommonGuideCirclePanel.prefab";
  
  public const string UIGiftPackWindow2 = "Assets/ResBundles/Prefabs/UI/UIGiftPackWindow2.prefab";

  public const string UIWorkerNotEnoughBuyPanel = "Assets/ResBundles/Prefabs/UI/UIWorkerNotEnoughBuyPanel.prefab";
  public const string UIRecruitSoldierContent = "Assets/ResBundles/Prefabs/UI/UIRecruitSoldierContent.prefab";

  public const string MilitaryOrderLockTipIcon = "Assets/ResBundles/Prefabs/UI/MilitaryOrderLockTipIcon.prefab";
  public const string CommonTipIcon = "Assets/ResBundles/Prefabs/UI/CommonTipIcon.prefab";
  public const string ItemLeaderBigHead3 = "Assets/ResBundles/Prefabs/UI/ItemLeaderBigHead3.prefab";
  public const string UIGetReward = "Assets/ResBundles/Prefabs/UI/UIGetReward.prefab";
  public const string UIGetRewardCommon = "Assets/ResBundles/Prefabs/UI/UIGetRewardCommon.prefab";
  public const string UITerrainHeraldWindow = "Assets/ResBundles/Prefabs/UI/UITerrainHeraldWindow.prefab";
  public const string UIVIPJumpElement = "Assets/ResBundles/Prefabs/UI/UIVIPJumpElement.prefab";
  public const string UIUnlockTerrainWindow = "Assets/ResBundles/Prefabs/UI/UIUnlockTerrainWindow.prefab";
  public const string UISelectCoachInVenueWindow = "Assets/ResBundles/Prefabs/UI/UISelectCoachInVenueWindow.prefab";
  public const string LittleCoachSkillItem = "Assets/ResBundles/Prefabs/UI/LittleCoachSkillItem.prefab";
  public const string SelectCoachItem = "Assets/ResBundles/Prefabs/UI/SelectCoachItem.prefab";
  public const string CoachFixLazyIcon = "Assets/ResBundles/Prefabs/AutoFollow/CoachFixLazyIcon.prefab";
  
  /// <summary>
  /// The name carries the UI prefix, but the path lies under Prefabs/AutoFollow. The prefix of a
  /// member name therefore does not tell which folder its prefab is in; only the string does.
  /// </summary>
  public const string UICoachSkillTip = "Assets/ResBundles/Prefabs/AutoFollow/UICoachSkillTip.prefab";
  public const string UICoachPowerDesc = "Assets/ResBundles/Prefabs/UI/UICoachPowerDesc.prefab";

  public const string UICommonIconTip = "Assets/ResBundles/Prefabs/UI/UICommonIconTip.prefab";

  public const string UILazyTip = "Assets/ResBundles/Prefabs/UI/UILazyTip.prefab";
  public const string UISuperviseUnActiveTip = "Assets/ResBundles/Prefabs/UI/UISuperviseUnActiveTip.prefab";
  // 经典活动终
  // 通行证
  public const string UIPassesAndLeaderboards = "Assets/ResBundles/Prefabs/UI/UIPassesAndLeaderboards.prefab";
  public const string UIPassesNotice = "Assets/ResBundles/Prefabs/UI/UIPassesNotice.prefab";
  public const string UIPassesNoticeWindow = "Assets/ResBundles/Prefabs/UI/UIPassesNoticeWindow.prefab";
  public const string ActivityPassesTaskUI = "Assets/ResBundles/Prefabs/UI/ActivityPassesTaskUI.prefab";
  public const string UIActivatePremiumPass = "Assets/ResBundles/Prefabs/UI/UIActivatePremiumPass.prefab";
  public const string UIStoreBuilders = "Assets/ResBundles/Prefabs/UI/UIStoreBuilders.prefab";
  public const string UIActivatePremiumPassItem = "Assets/ResBundles/Prefabs/UI/UIActivatePremiumPassItem.prefab";
  public const string btn_ActivityBuyVip = "Assets/ResBundles/Prefabs/UI/btn_ActivityBuyVip.prefab";
  public const string UIPassesClaimReward = "Assets/ResBundles/Prefabs/UI/UIPassesClaimReward.prefab";
  public const string UIActivityTaskItem = "Assets/ResBundles/Prefabs/UI/UIActivityTaskItem.prefab";
  public const string CommonPrograss = "Assets/ResBundles/Prefabs/UI/CommonPrograss.prefab";
  public const string ActivityTaskRadioItem = "Assets/ResBundles/Prefabs/UI/ActivityTaskRadioItem.prefab";
  public const string PassesRewardItem = "Assets/ResBundles/Prefabs/UI/PassesRewardItem.prefab";
  public const string UIPassesBuyVIPWindow = "Assets/ResBundles/Prefabs/UI/UIPassesBuyVIPWindow.prefab";
  /// <summary>
  /// Differs from btn_ActivityBuyVip, declared a few lines above, only in the case of the leading
  /// B, both in the identifier and in the file name. The two constants hold unequal strings, so the
  /// member chosen decides which path is used.
  /// </summary>
  public const string Btn_ActivityBuyVip = "Assets/ResBundles/Prefabs/UI/Btn_ActivityBuyVip.prefab";

  // 礼包
  public const string UIStoreGiftPackBoxItem = "Assets/ResBundles/Prefabs/UI/UIStoreGiftPackBoxItem.prefab";
  public const string UIActtivityGiftPackInfoItem = "Assets/ResBundles/Prefabs/UI/UIActtivityGiftPackInfoItem.prefab";
  public const string UIActivityGiftPackInfo = "Assets/ResBundles/Prefabs/UI/UIActivityGiftPackInfo.prefab";
  /// <summary>
  /// Sits two lines below UIActtivityGiftPackInfoItem, whose identifier and file name spell the
  /// word with a doubled t. The two names differ by that one letter and name different files in the
  /// same folder, so a caller picks between them by exact spelling.
  /// </summary>
  public const string UIActivityGiftPackInfoItem = "Assets/ResBundles/Prefabs/UI/UIActivityGiftPackInfoItem.prefab";
  public const string UIStoreGiftPackCardItem = "Assets/ResBundles/Prefabs/UI/UIStoreGiftPackCardItem.prefab";

  // 活动终
  public const string UIChallengeSuccessWithIncomeOutline = "Assets/ResBundles/Prefabs/UI/UIChallengeSuccessWithIncomeOutline.prefab";
  public const string UIStoreActivityCoachBox = "Assets/ResBundles/Prefabs/UI/UIStoreActivityCoachBox.prefab";
  public const string UIBuildCost = "Assets/ResBundles/Prefabs/UI/UIBuildCost.prefab";
  public const string VenueAddPowerItem = "Assets/ResBundles/Prefabs/UI/VenueAddPowerItem.prefab";
  public const string UIStoreAccelerationCoupon = "Assets/ResBundles/Prefabs/UI/UIStoreAccelerationCoupon.prefab";
  public const string UIStoreAccelerationCouponItem = "Assets/ResBundles/Prefabs/UI/UIStoreAccelerationCouponItem.prefab";
  public const string UISoldierAdditionAdvance = "Assets/ResBundles/Prefabs/UI/UISoldierAdditionAdvance.prefab";
  public const string UICommonInsufficient = "Assets/ResBundles/Prefabs/UI/UICommonInsufficient.prefab";
  public const string InsufficientItem = "Assets/ResBundles/Prefabs/UI/InsufficientItem.prefab";
  public const string AccelerationCouponElement = "Assets/ResBundles/Prefabs/UI/AccelerationCouponElement.prefab";
  public const string UICommonTip = "Assets/ResBundles/Prefabs/UI/UICommonTip.prefab";
  public const string UIMilitaryOrderLvDesc = "Assets/ResBundles/Prefabs/UI/UIMilitaryOrderLvDesc.prefab";
  public const string NoIconCommonUpgradeTip = "Assets/ResBundles/Prefabs/UI/NoIconCommonUpgradeTip.prefab";
  public const string UIImageBlinkTip = "Assets/ResBundles/Prefabs/UI/UIImageBlinkTip.prefab";
  public const string MainCoachBundleCommonBtn = "Assets/ResBundles/Prefabs/UI/MainCoachBundleCommonBtn.prefab";
  public const string UICoachBundleCommon = "Assets/ResBundles/Prefabs/UI/UICoachBundleCommon.prefab";
  public const string PowerUpTip = "Assets/ResBundles/Prefabs/UI/PowerUpTip.prefab";
  // 排行榜相关
  public const string UIRankPower = "Assets/ResBundles/Prefabs/UI/UIRankPower.prefab";
  public const string UIRankPowerItem = "Assets/ResBundles/Prefabs/UI/UIRankPowerItem.prefab";
  public const string UIRankInfo = "Assets/ResBundles/Prefabs/UI/UIRankInfo.prefab";
  public const string UIRankAwardItem = "Assets/ResBundles/Prefabs/UI/UIRankAwardItem.prefab";
  public const string UIRankClaimPrize = "Assets/ResBundles/Prefabs/UI/UIRankClaimPrize.prefab";
  public const string ItemRewardWithLock = "Assets/ResBundles/Prefabs/UI/ItemRewardWithLock.prefab";

  public const string UINewChapter = "Assets/ResBundles/Prefabs/UI/UINewChapter.prefab";
  /// <summary>
  /// The trailing 1 makes this a different file from UIResourceNotEnough, declared earlier in the
  /// same folder.
  /// </summary>
  public const string UIResourceNotEnough1 = "Assets/ResBundles/Prefabs/UI/UIResourceNotEnough1.prefab";
  /// <summary>
  /// Points to UIChangeName.prefab directly under Prefabs/UI. UIChangeNameWindow, declared later,
  /// points to a different file under Prefabs/UI/Common.
  /// </summary>
  public const string UIChangeName = "Assets/ResBundles/Prefabs/UI/UIChangeName.prefab";

  public const string UITask_MainPanel = "Assets/ResBundles/Prefabs/UI/UITask_MainPanel.prefab";
  public const string UITask_SidePanel = "Assets/ResBundles/Prefabs/UI/UITask_SidePanel.prefab";

  // 设施解锁界面
  public const string DeviceUnlockWindow = "Assets/ResBundles/Prefabs/UI/DeviceUnlockWindow.prefab";

  /// <summary>
  /// Names a prefab file called CurrencyWindow directly under Prefabs/UI. Further down,
  /// CurrencyWindow is instead a folder holding UICurrencyWindow and UICurrencyCollectingItem, so a
  /// path containing that word may mean either the file or the folder.
  /// </summary>
  public const string CurrencyWindow = "Assets/ResBundles/Prefabs/UI/CurrencyWindow.prefab";
  // 设施界面
  public const string DeviceWindow = "Assets/ResBundles/Prefabs/UI/DeviceWindow.prefab";

  public const string Product = "Assets/ResBundles/Prefabs/UI/Product.prefab";
  public const string ProductItem = "Assets/ResBundles/Prefabs/UI/ProductItem.prefab";
  public const string BarItem = "Assets/ResBundles/Prefabs/UI/BarItem.prefab";
  public const string BubbleItem = "Assets/ResBundles/Prefabs/UI/BubbleItem.prefab";
  public const string CoinsAddItem = "Assets/ResBundles/Prefabs/UI/CoinsAddItem.prefab";
  public const string ProductBubbleItem = "Assets/ResBundles/Prefabs/UI/ProductBubbleItem.prefab";

  // 地形升级
  public const string TerrainUpgradesWindow = "Assets/ResBundles/Prefabs/UI/TerrainUpgradesWindow.prefab";
  public const string TerrainUpgradesItem = "Assets/ResBundles/Prefabs/UI/TerrainUpgradesItem.prefab";
  public const string GoNextTerrainWindow = "Assets/ResBundles/Prefabs/UI/GoNextTerrainWindow.prefab";
  public const string CurrencyItem = "Assets/ResBundles/Prefabs/UI/CurrencyItem.prefab";

  /// <summary>
  /// From about this point on, many paths add a feature subfolder beneath Prefabs/UI. The file name
  /// alone no longer fixes the path, and moving a prefab between subfolders requires editing the
  /// middle of the string as well as the end.
  /// </summary>
  public const string UICurrencyWindow = "Assets/ResBundles/Prefabs/UI/CurrencyWindow/UICurrencyWindow.prefab";
  public const string WarehouseItem = "Assets/ResBundles/Prefabs/AutoFollow/WarehouseItem.prefab";
  public const string ConsumeRawmaterialItem ="Assets/ResBundles/Prefabs/AutoFollow/ConsumeRawmaterialItem.prefab";
  public const string RawmaterialShortageItem = "Assets/ResBundles/Prefabs/AutoFollow/RawmaterialShortageItem.prefab";

  // UI升级
  public const string UIUpgradeWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIUpgradeWindow.prefab";
  // 经典活动
  public const string UICurrencyCollectingItem = "Assets/ResBundles/Prefabs/UI/CurrencyWindow/UICurrencyCollectingItem.prefab";

  // ---UI科技

  public const string UITechnologyWindow = "Assets/ResBundles/Prefabs/UI/TechnologyWindow/UITechnologyWindow.prefab";
  public const string UITechnologyItem = "Assets/ResBundles/Prefabs/UI/TechnologyWindow/UITechnologyItem.prefab";
  public const string UITechnologyUpgradeWindow = "Assets/ResBundles/Prefabs/UI/TechnologyWindow/UITechnologyUpgradeWindow.prefab";
  public const string UITechnologyInfoWindow = "Assets/ResBundles/Prefabs/UI/TechnologyWindow/UITechnologyInfoWindow.prefab";

  // ---UI主线任务
  public const string UIMainTaskNodeItem = "Assets/ResBundles/Prefabs/UI/MainWindow/MainTask/UIMainTaskNodeItem.prefab";

  /// <summary>
  /// Opens the Prefabs/UI/TopWindow folder, which is also used later by UITopPropItem, the two
  /// top-prop-pool windows, the UIMain…Item currency entries and UIActTopWindow. Each of those
  /// constants hard-codes that folder name, so renaming the folder means editing every one of them.
  /// </summary>
  public const string UITopWindow = "Assets/ResBundles/Prefabs/UI/TopWindow/UITopWindow.prefab";

  //---UI装备
  public const string UIEquipInfoWindow = "Assets/ResBundles/Prefabs/UI/Equip/UIEquipInfoWindow.prefab";

  public const string DressedEquipAttrItem = "Assets/ResBundles/Prefabs/UI/Equip/DressedEquipAttrItem.prefab";
  public const string UIDressedEquipAttrItem = "Assets/ResBundles/Prefabs/UI/Equip/UIDressedEquipAttrItem.prefab";
  public const string UIDropEquipAttrItem = "Assets/ResBundles/Prefabs/UI/Equip/UIDropEquipAttrItem.prefab";
  public const string UIBottomWindow = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIBottomWindow.prefab";
  public const string UIExploreLevelWindow = "Assets/ResBundles/Prefabs/UI/Equip/UIExploreLevelWindow.prefab";
  /// <summary>
  /// Points into Prefabs/UI/Terrain and is separate from GoNextTerrainWindow directly under
  /// Prefabs/UI. UIGoNextTerrainItem, declared later, is a third file in the Terrain folder.
  /// </summary>
  public const string UIGoNextTerrainWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIGoNextTerrainWindow.prefab";
  public const string UIBigMapWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIBigMapWindow.prefab";
  public const string UIPlayerDataWindow = "Assets/ResBundles/Prefabs/UI/Equip/UIPlayerDataWindow.prefab";
  public const string UIExploreWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIExploreWindow.prefab";
  /// <summary>
  /// Uses Prefabs/UI/Explore/Equip, which is a different folder from Prefabs/UI/Equip used by
  /// UIEquipInfoWindow, UIExploreLevelWindow and UIPlayerDataWindow just above. Both folders exist
  /// side by side, so an Equip prefab's folder must be read from its own constant.
  /// </summary>
  public const string UIStarsItem = "Assets/ResBundles/Prefabs/UI/Explore/Equip/UIStarsItem.prefab";
  /// <summary>
  /// Listed among the Explore entries, but the path lies under Prefabs/AutoFollow.
  /// </summary>
  public const string ProductFillItem = "Assets/ResBundles/Prefabs/AutoFollow/ProductFillItem.prefab";
  public const string UIBossDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIBossDetailWindow.prefab";
  

  // ---tips
  public const string UITipWindow = "Assets/ResBundles/Prefabs/UI/UITipWindow.prefab";
  //战术背包抽奖
  public const string UITacticalBoxLotteryWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxLotteryWindow.prefab";
  //角色等级解锁奖励
  public const string UIPlayerLevelUnlockTipWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIPlayerLevelUnlockTipWindow.prefab";

  //一键自动探索
  public const string UIAutoExploreWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIAutoExploreWindow.prefab";
  public const string UIQualityItem = "Assets/ResBundles/Prefabs/UI/Explore/UIQualityItem.prefab";
  public const string UIAutoExploreNumItem = "Assets/ResBundles/Prefabs/UI/Explore/AutoExplore/UIAutoExploreNumItem.prefab";
  //地形升级材料
  public const string NeedRawmaterialItem = "Assets/ResBundles/Prefabs/UI/Terrain/NeedRawmaterialItem.prefab";

  //材料信息
  public const string UIRawmaterialInfoWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIRawmaterialInfoWindow.prefab";
  //战术升级
  public const string UITacticalEquipItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipItem.prefab";
  public const string UITacticalEquipWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipWindow.prefab";
  public const string UITacticalEquipSlotItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipSlotItem.prefab";
  //地形升级界面
  public const string UITerrainUpgradesItem = "Assets/ResBundles/Prefabs/UI/Terrain/UITerrainUpgradesItem.prefab";
  /// <summary>
  /// This UI/Terrain pair, together with UITerrainUpgradesItem just above, names different files
  /// from TerrainUpgradesWindow and TerrainUpgradesItem directly under Prefabs/UI. The names differ
  /// only by the UI prefix, and the values differ in both folder and file.
  /// </summary>
  public const string UITerrainUpgradesWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UITerrainUpgradesWindow.prefab";

  //---材料资源变化item   ---产品填充item
  public const string PropsChangeItem = "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab";
  //---红点item
  public const string RedDotItem = "Assets/ResBundles/Prefabs/AutoFollow/RedDotItem.prefab";

  //战术背包展示窗口
  public const string UITacticalBoxAdLevelInfoWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxAdLevelInfoWindow.prefab";
  public const string UITacticalBoxProbabilityWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxProbabilityWindow.prefab";
  //广告大厅窗口
  public const string UIAdvertisementWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIAdvertisementWindow.prefab";
  public const string UIAdBubbleWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIAdBubbleWindow.prefab";
  public const string UIGoldAdWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIGoldAdWindow.prefab";

  // 轮盘
  public const string UITurntableWindow = "Assets/ResBundles/Prefabs/UI/TurntableWindow/UITurntableWindow.prefab";
  public const string UITurntableRewardWindow = "Assets/ResBundles/Prefabs/UI/TurntableWindow/UITurntableRewardWindow.prefab";
  
  //UI首页离线收益
  public const string UIOffLineRevenueWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIOffLineRevenueWindow.prefab";
  
  public const string UIExtraDiamondWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIExtraDiamondWindow.prefab";

  //Flag界面
  public const string UIFlagDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIFlagDetailWindow.prefab";
  public const string UIFlagLvWindow = "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIFlagLvWindow.prefab";
  public const string UIFlagWindow = "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIFlagWindow.prefab";
  public const string UIOwnedFlagItem = "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIOwnedFlagItem.prefab";

  //宠物
  public const string UIPetWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetWindow.prefab";
  public const string UIPetBoxWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxWindow.prefab";
  public const string UIPetAttrItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetAttrItem.prefab";
  public const string UIPetCircularItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetCircularItem.prefab";
  public const string UIPetBoxItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxItem.prefab";
  public const string UIPetFuseWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetFuseWindow.prefab";
  public const string UIPetFuseSlotItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetFuseSlotItem.prefab";
  public const string UIPetSlotBaseItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetSlotBaseItem.prefab";
  public const string UIPetFuseSelectedItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetFuseSelectedItem.prefab";
  public const string UIPetFuseAttrItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetFuseAttrItem.prefab";
  public const string UIPetAttrUnlockConditionItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetAttrUnlockConditionItem.prefab";
  public const string UIPetInfoWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetInfoWindow.prefab";
  public const string UIPetQualityInfoCircularItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetQualityInfoCircularItem.prefab";
  public const string UIPetBoxInfolWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxInfolWindow.prefab";
  public const string UIPetBoxProbabilityItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxProbabilityItem.prefab";
  public const string UIPetBaseItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBaseItem.prefab";

  //----商店

  public const string UIStoreConsumableProductItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreConsumableProductItem.prefab";
  public const string UIStoreSubTagItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreSubTagItem.prefab";
  /// <summary>
  /// Names UIStoreWindow.prefab inside Prefabs/UI/Store. The older UIStore constant points to
  /// another file directly under Prefabs/UI.
  /// </summary>
  public const string UIStoreWindow = "Assets/ResBundles/Prefabs/UI/Store/UIStoreWindow.prefab";
  public const string UIStoreSpecialPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreSpecialPackItem.prefab";

  //反馈
  public const string UIFeedbackWindow = "Assets/ResBundles/Prefabs/UI/FeedbackWindow/UIFeedbackWindow.prefab";

  //---储蓄罐窗口
  public const string UISavingPotWindow = "Assets/ResBundles/Prefabs/UI/SavingPot/UISavingPotWindow.prefab";
  public const string UISavingPotTipWindow = "Assets/ResBundles/Prefabs/UI/SavingPot/UISavingPotTipWindow.prefab";

  //钻石不足
  public const string UIDiamondNotEnoughWindow = "Assets/ResBundles/Prefabs/UI/Common/UIDiamondNotEnoughWindow.prefab";
  //免费奖励
  public const string UIFreeRewardItem = "Assets/ResBundles/Prefabs/UI/FreeReward/UIFreeRewardItem.prefab";
  public const string UIFreeRewardWindow = "Assets/ResBundles/Prefabs/UI/FreeReward/UIFreeRewardWindow.prefab";

  //竞技场
  public const string UIArenaMainWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaMainWindow.prefab";
  public const string ArenaFighterItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaFighterItem.prefab";
  public const string ArenaTop3RankItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaTop3RankItem.prefab";
  public const string ArenaRankItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaRankItem.prefab";
  public const string UIArenaRankWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaRankWindow.prefab";

  //竞技场里程碑
  public const string UIArenaMilestoneWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaMilestoneWindow.prefab";
  public const string ArenaMilestoneItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaMilestoneItem.prefab";
  
  //加载提示
  public const string UILoadingTipWindow =  "Assets/ResBundles/Prefabs/UI/Common/UILoadingTipWindow.prefab";
  public const string UIArenaMilestoneTaskWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaMilestoneTaskWindow.prefab";
  public const string ArenaMilestoneTaskItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaMilestoneTaskItem.prefab";
  public const string UIArenaSeasonRewardWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardWindow.prefab";
  public const string ArenaSeasonReward_Item_2 = "Assets/ResBundles/Prefabs/UI/Arena/ArenaSeasonReward_Item_2.prefab";
  public const string ArenaSeasonReward_Item_1 = "Assets/ResBundles/Prefabs/UI/Arena/ArenaSeasonReward_Item_1.prefab";
  public const string UIArenaLogWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaLogWindow.prefab";
  public const string ArenaLogItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaLogItem.prefab";
  public const string UIArenaSeasonFirstEnterWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonFirstEnterWindow.prefab";
  public const string UIArenaSeasonPreviewWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonPreviewWindow.prefab";
  public const string ArenaSeasonPreviewItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaSeasonPreviewItem.prefab";
  public const string UIArenaBattleVictoryWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaBattleVictoryWindow.prefab";
  /// <summary>
  /// Sits among the Arena entries, but its path is under Prefabs/UI/Common. UIGameLoadingItem,
  /// UIRewardItem2 and UIEmptySlotItem use that folder too.
  /// </summary>
  public const string CommonPlayerItem = "Assets/ResBundles/Prefabs/UI/Common/CommonPlayerItem.prefab";
  public const string ArenaBattleOverPlayerItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaBattleOverPlayerItem.prefab";
  public const string UIArenaBattleDefeatWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaBattleDefeatWindow.prefab";
  public const string ArenaBattleResultPlayerItem = "Assets/ResBundles/Prefabs/UI/Arena/ArenaBattleResultPlayerItem.prefab";
  public const string UIArenaSeasonRewardDetailWindow= "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardDetailWindow.prefab";

  public const string UIArenaPlayerFightWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaPlayerFightWindow.prefab";

//通行证
  public const string UIBattlePassWindow = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassWindow.prefab";
  /// <summary>
  /// Placed between BattlePass entries, yet the path is under Prefabs/UI/Arena. Where a line
  /// appears in the class says nothing about the asset's folder.
  /// </summary>
  public const string UIArenaBattleWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaBattleWindow.prefab";
  public const string UIBattlePassBuyLevelWindow = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassBuyLevelWindow.prefab";
  public const string UIBattlePassTaskWindow = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassTaskWindow.prefab";
  public const string UIPrivilegeWindow = "Assets/ResBundles/Prefabs/UI/Store/UIPrivilegeWindow.prefab";
  public const string UIBattlePassExpiredWindow = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassExpiredWindow.prefab";
  public const string UIBattlePassBuyVIPWindow = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassBuyVIPWindow.prefab";
  public const string UITopPropItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UITopPropItem.prefab";
  public const string UITopPropPoolWIndow = "Assets/ResBundles/Prefabs/UI/TopWindow/UITopPropPoolWIndow.prefab";
  
  //---签到界面
  public const string UISignInWindow = "Assets/ResBundles/Prefabs/UI/SignIn/UISignInWindow.prefab";

  //-图纸装备

  public const string UIGearItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearItem.prefab";
  public const string UIGearWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearWindow.prefab";
  
  //---邮箱
  public const string UIEmailWindow = "Assets/ResBundles/Prefabs/UI/Email/UIEmailWindow.prefab";
  public const string UIEmailItem = "Assets/ResBundles/Prefabs/UI/Email/UIEmailItem.prefab";
  public const string UIEmailContentWindow = "Assets/ResBundles/Prefabs/UI/Email/UIEmailContentWindow.prefab";
  //专精界面
  public const string UITechnicLevelWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UITechnicLevelWindow.prefab";
  public const string UITechnicLevelQualityItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UITechnicLevelQualityItem.prefab";
  
  
  //图纸进阶
  
  public const string UIBlueprintRankPromotionWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintRankPromotionWindow.prefab";
  public const string UIBlueprintRankTaskItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintRankTaskItem.prefab";
  public const string UIBlueprintRankPromotionResultWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintRankPromotionResultWindow.prefab";
  
  /// <summary>
  /// This is one of the few paths two levels below Prefabs/UI (Terrain/Map), so it is one segment
  /// deeper than its UIMapWindow neighbour in Terrain.
  /// </summary>
  public const string UILevelMapItem = "Assets/ResBundles/Prefabs/UI/Terrain/Map/UILevelMapItem.prefab";
  public const string UIMapWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIMapWindow.prefab";
  public const string UIArriveNewTerrainWindow = "Assets/ResBundles/Prefabs/UI/Terrain/UIArriveNewTerrainWindow.prefab";

  //----锻造装备
  public const string UIBlueprintGearForgeWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintGearForgeWindow.prefab";
  public const string UIGearPropItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearPropItem.prefab";

  public const string UIBuildGearWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearWindow.prefab";
  public const string UIPrintItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIPrintItem.prefab";

  //领取boss战宝箱窗口
  public const string UIBossBoxOtherRewardItem = "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxOtherRewardItem.prefab";
  public const string UIBossBoxDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxDetailWindow.prefab";
  
  //打开打印机宝箱
  public const string UIPrintChestRewardItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIPrintChestRewardItem.prefab";
  public const string UIOpenPrintChestWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIOpenPrintChestWindow.prefab";
  //打开宠物盲盒
  public const string UIPetBoxOpenWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxOpenWindow.prefab";
  //刷图纸
  public const string UIGearAffixItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearAffixItem.prefab";
  //战术list item
  public const string UITacticaIRewardItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticaIRewardItem.prefab";
  
  public const string UIShowTacRewardWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UIShowTacRewardWindow.prefab";
  
  //阻挡界面
  public const string UICommonBlockWindow = "Assets/ResBundles/Prefabs/UI/Common/UICommonBlockWindow.prefab";


  //图纸锻造列表
  
  public const string UIBuildGearResultItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearResultItem.prefab";

  //设置界面
  public const string UISettingGroupWindow = "Assets/ResBundles/Prefabs/UI/MainWindow/UISettingGroupWindow.prefab";
  
  
  //---账户界面
  public const string UIAccountArchiveItem = "Assets/ResBundles/Prefabs/UI/Account/UIAccountArchiveItem.prefab";
  public const string ArchiveSelectItem = "Assets/ResBundles/Prefabs/UI/Account/ArchiveSelectItem.prefab";
  public const string UIAccountWindow = "Assets/ResBundles/Prefabs/UI/Account/UIAccountWindow.prefab";
  public const string UIArchiveSelectWindow = "Assets/ResBundles/Prefabs/UI/Account/UIArchiveSelectWindow.prefab";
  
  //宝箱item
  public const string UIStoreChestGroupItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreChestGroupItem.prefab";

  //引导界面
  public const string UIGuideWindow = "Assets/ResBundles/Prefabs/UI/Guide/UIGuideWindow.prefab";
  
  //设置界面
  public const string UISettingWindow = "Assets/ResBundles/Prefabs/UI/Setting/UISettingWindow.prefab";
  
  //累计收益窗口
  public const string  UITotalRevenueWindow = "Assets/ResBundles/Prefabs/UI/TotalRevenue/UITotalRevenueWindow.prefab";

  public const string UICommonPropInfoBubbleWindow = "Assets/ResBundles/Prefabs/UI/Common/UICommonPropInfoBubbleWindow.prefab";

  public const string UIBattlePassItemReward = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassItemReward.prefab";
  public const string UITotalRevenueBlueprintGearItem = "Assets/ResBundles/Prefabs/UI/TotalRevenue/UITotalRevenueBlueprintGearItem.prefab";

  public const string UIBlueprintBoxDetailItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintBoxDetailItem.prefab";

  /// <summary>
  /// The folder segment is written OffLineInCome, with that exact casing, and the string must keep
  /// it to match the folder. UIOffLineRevenueWindow, by contrast, lives in
  /// Prefabs/UI/Advertisement.
  /// </summary>
  public const string UIPrivilegeBannerItem = "Assets/ResBundles/Prefabs/UI/OffLineInCome/UIPrivilegeBannerItem.prefab";
  
  //Flag升级成功界面
  public const string UIFlagUpgradeSuccWindow = "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIFlagUpgradeSuccWindow.prefab";

  public const string UIBuildGearNeedPrintItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearNeedPrintItem.prefab";
  public const string UIBuildGearNeedPropItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearNeedPropItem.prefab";
  
  //战斗力提示窗口
  public  const  string UIPowerHoistWindow = "Assets/ResBundles/Prefabs/UI/Common/UIPowerHoistWindow.prefab";
  
  //图纸分解
  public  const  string UIBlueprintGearDecomposeResultWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintGearDecomposeResultWindow.prefab";
  
  //装备详情
  public  const  string UIGearDetailWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearDetailWindow.prefab";
  public const string UIDressedGearItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDressedGearItem.prefab";
  public const string UIGearBagCircItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearBagCircItem.prefab";
  
  //升级战术
  public const string UITacticalEquipUpgradeItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipUpgradeItem.prefab";
  public const string UIUpgradeTacticalsResultWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UIUpgradeTacticalsResultWindow.prefab";
  
  //图纸转换碎片界面
  public  const  string UIPrintConvertResultWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIPrintConvertResultWindow.prefab";
  
  public  const  string UIPrintItem2 = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIPrintItem2.prefab";
  public  const  string UIGearMaterialItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearMaterialItem.prefab";
  //装备总结面板
  public const  string UIGearDetailSummaryWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearDetailSummaryWindow.prefab";

  public const  string UIBlueprintGearForgeAffixItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintGearForgeAffixItem.prefab";

  //剧情故事界面
  public const  string UIStoryWindow = "Assets/ResBundles/Prefabs/UI/Story/UIStoryWindow.prefab";

  public const  string UIPlayerRankUpWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIPlayerRankUpWindow.prefab";

  //收益提示窗口
  public const  string UIIncomeHoistWindow = "Assets/ResBundles/Prefabs/UI/Common/UIIncomeHoistWindow.prefab";

  //图纸装备分解窗口
  public const  string UIDecomposeWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDecomposeWindow.prefab";

  /// <summary>
  /// Opens the Prefabs/UI/Battle folder, which UIStartCombatPanel also uses later. The dungeon
  /// battle result windows are in a different folder, Prefabs/UI/Dungeon/BattleResult.
  /// </summary>
  public const  string UIBattleCharacterAttentionItem = "Assets/ResBundles/Prefabs/UI/Battle/UIBattleCharacterAttentionItem.prefab";
  //选择标签
  public const  string UIStoreLabelSelectItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreLabelSelectItem.prefab";

  /// <summary>
  /// This path is rooted at Assets/Resources/UI instead of Assets/ResBundles. Unity includes every
  /// asset under a folder named Resources in the player build and exposes it to Resources.Load,
  /// which takes a path relative to that folder without the extension. The string here is kept in
  /// the full Assets/… form, not the shorter Resources.Load form.
  /// </summary>
  public const  string LoadingWindow = "Assets/Resources/UI/LoadingWindow.prefab";
  

  /// <summary>
  /// SayItem and UIGearItemTip on the next line both resolve under Prefabs/AutoFollow, though the
  /// neighbouring entries are under Prefabs/UI.
  /// </summary>
  public const string SayItem = "Assets/ResBundles/Prefabs/AutoFollow/SayItem.prefab";
  public const  string UIGearItemTip = "Assets/ResBundles/Prefabs/AutoFollow/UIGearItemTip.prefab";
  public const  string UIStoreChestProductItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreChestProductItem.prefab";
  public const  string UIEquipSlotItem = "Assets/ResBundles/Prefabs/UI/Explore/Equip/UIEquipSlotItem.prefab";
  public const  string UIBlueprintTechnicUpgradeSuccWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintTechnicUpgradeSuccWindow.prefab";
  public const  string UITechnicLevelUpgradeSuccWindow= "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UITechnicLevelUpgradeSuccWindow.prefab";
  public const  string UITacticalRewardItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalRewardItem.prefab";
  public const  string UIPrivilegeNoticeWindow = "Assets/ResBundles/Prefabs/UI/Store/UIPrivilegeNoticeWindow.prefab";
  public const string UIGoodReviewWindow = "Assets/ResBundles/Prefabs/UI/GoodReview/UIGoodReviewWindow.prefab";
  public const string UIEquipTipWindow = "Assets/ResBundles/Prefabs/UI/Explore/Equip/UIEquipTipWindow.prefab";
  /// <summary>
  /// The RepetitionOnSale product and tag prefabs live in Prefabs/UI/Store.
  /// UIStoreRepetitionOnSalePageItem, declared later, lives one level deeper in Store/StorePages.
  /// </summary>
  public const string UIRepetitionOnSaleChildPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleChildPackItem.prefab";
  public const string UIRepetitionOnSaleProductGroupItem = "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleProductGroupItem.prefab";
  public const string UIRepetitionOnSaleProductItem = "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleProductItem.prefab";
  public const string UIRepetitionOnSalePropItem = "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSalePropItem.prefab";
  public const string UIRepetitionOnSaleSubTagItem = "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleSubTagItem.prefab";
  public const string UIStorePropGroupItem = "Assets/ResBundles/Prefabs/UI/Store/UIStorePropGroupItem.prefab";
  public const string UIStoreHelmentPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreHelmentPackItem.prefab";
  public const string UIStoreArenaPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreArenaPackItem.prefab";
  public const string UIStorePetPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStorePetPackItem.prefab";
  public const string UIStoreFlagPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreFlagPackItem.prefab";
  
  public  const  string UIArenaPushPackWindow = "Assets/ResBundles/Prefabs/UI/Store/UIArenaPushPackWindow.prefab";
  
  public  const  string UIHelmentPushPackEquipAttrItem = "Assets/ResBundles/Prefabs/UI/Store/UIHelmentPushPackEquipAttrItem.prefab";
  public  const  string UIHelmentPushPackWindow = "Assets/ResBundles/Prefabs/UI/Store/UIHelmentPushPackWindow.prefab";
  public  const  string UIUpgradeSholvePushPackWindow = "Assets/ResBundles/Prefabs/UI/Store/UIUpgradeSholvePushPackWindow.prefab";
  public  const  string UICommonEquipDropRateItem = "Assets/ResBundles/Prefabs/UI/Common/UICommonEquipDropRateItem.prefab";
  public  const  string UIStoreSholveUpgradePackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreSholveUpgradePackItem.prefab";
  public const  string UIActMainTaskBtnItem = "Assets/ResBundles/Prefabs/UI/MainWindow/UIActMainTaskBtnItem.prefab";

  /// <summary>
  /// UIActMainWindow is in Prefabs/UI/MainWindow, while MainWindow, the first constant in the
  /// class, is a file of that name directly under Prefabs/UI.
  /// </summary>
  public const  string UIActMainWindow = "Assets/ResBundles/Prefabs/UI/MainWindow/UIActMainWindow.prefab";

  public const string UIMainCoinItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainCoinItem.prefab";
  public const string UIMainDiamondItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainDiamondItem.prefab";
  public const string UIMainAdTicketItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainAdTicketItem.prefab";
  public const string UIMainOtherCurrencyItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainOtherCurrencyItem.prefab";
  public const string UIMainActUpgradePropItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainActUpgradePropItem.prefab";
  public const string UIActTopWindow = "Assets/ResBundles/Prefabs/UI/TopWindow/UIActTopWindow.prefab";
  public const string UIActBottomWindow = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIActBottomWindow.prefab";

  /// <summary>
  /// Opens the group of entries in Prefabs/UI/BottomWindow, the folder that also holds
  /// UIBottomWindow and UIActBottomWindow. UIMainDoubleItem, declared later, uses the same folder.
  /// </summary>
  public const string UIMainGearBagItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIMainGearBagItem.prefab";
  public const  string UIMainExploreItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIMainExploreItem.prefab";
  public const string UIMainArenaItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIMainArenaItem.prefab";
  public const  string UIMainStoreItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIMainStoreItem.prefab";

  public const  string UIActMainDeviceItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIActMainDeviceItem.prefab";
  public const  string UIActMainLeaderboardItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIActMainLeaderboardItem.prefab";
  public const  string UIActMainManagerItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIActMainManagerItem.prefab";

  public   const string UIActTaskCompleteWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTaskCompleteWindow.prefab";
  
  public const string UIManagerDirectoryWindow = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerDirectoryWindow.prefab";
  public const string UIManagerDirItem = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerDirItem.prefab";
  public const string UIManagerProfitWindow = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerProfitWindow.prefab";
  /// <summary>
  /// The identifier and the file name both begin with UII, a doubled I. The string must keep that
  /// spelling to match the file.
  /// </summary>
  public const string UIIPropProfitItem = "Assets/ResBundles/Prefabs/UI/Manager/UIIPropProfitItem.prefab";
  public const string UIManagerDetailWindow = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerDetailWindow.prefab";


  //h活动地图设施
  public const string UIActDeviceAdditionManagerItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActDeviceAdditionManagerItem.prefab";

  //活动设施信息窗口
  public const string UIActDeviceInfoWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActDeviceInfoWindow.prefab";
  
  //活动设施重建确认窗口
  public const string UIActRenovateConfirmWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActRenovateConfirmWindow.prefab";

  public const string UIActDeviceItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActDeviceItem.prefab";
  
  //自动化窗口
  public const string UIManagerAutomaticWindow = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerAutomaticWindow.prefab";
  
  //幻影赞助商UI
  public  const string UIActAD1Window = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActAD1Window.prefab";

  /// <summary>
  /// The folder segment is spelled Mileston. UIActTerrMilestoneItem below uses the same folder, so
  /// both strings must change together if that folder is renamed.
  /// </summary>
  public  const string UIActTerrMilestoneWindow= "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Mileston/UIActTerrMilestoneWindow.prefab";

  public const  string AutomaticItem = "Assets/ResBundles/Prefabs/AutoFollow/AutomaticItem.prefab";

  public  const string UIManagerUpgradeLackWindow ="Assets/ResBundles/Prefabs/UI/Manager/UIManagerUpgradeLackWindow.prefab";
  public  const string FlyRewardItemInActivity = "Assets/ResBundles/Prefabs/UI/Common/FlyRewardItemInActivity.prefab";
  //---打开宝箱界面
  public  const string UIOpenChestWindow = "Assets/ResBundles/Prefabs/UI/Common/UIOpenChestWindow.prefab";
  public  const string UIActivityCombineGiftPack = "Assets/ResBundles/Prefabs/UI/GiftPack/UIActivityCombineGiftPack.prefab";

  public  const string UISuperGiftPackItem = "Assets/ResBundles/Prefabs/UI/GiftPack/UISuperGiftPackItem.prefab";
  public  const string UIActivitySuperGiftPackWindow = "Assets/ResBundles/Prefabs/UI/GiftPack/UIActivitySuperGiftPackWindow.prefab";

  public  const string UIPieceFlyItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIPieceFlyItem.prefab";

  public  const string UIActTerrIncomeMultipleWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTerrIncomeMultipleWindow.prefab";

  public  const string UIActivityTerrainEntryWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryWindow.prefab";
  public  const string UIActivityTerrainEntryRewardItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActivityTerrainEntryRewardItem.prefab";
  public  const string UIActTerrMilestoneItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Mileston/UIActTerrMilestoneItem.prefab";

  public const string UIActTerrRankWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankWindow.prefab";
  public const string UIActTerrRankItem ="Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankItem.prefab";


  public const string UIStoreActivityChestShowWindow = "Assets/ResBundles/Prefabs/UI/Store/UIStoreActivityChestShowWindow.prefab";

  public const string UIActTaskOrMilestoneCompleteWindow ="Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTaskOrMilestoneCompleteWindow.prefab";
  public const string ActGoblinBubble = "Assets/ResBundles/Prefabs/AutoFollow/ActGoblinBubble.prefab";

  public  const string UIActTerrRankTop3Item = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankTop3Item.prefab";
  public  const string UIActTerrRankRewardItem = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankRewardItem.prefab";
  public  const string UIActTerrRankRewardWindow = "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankRewardWindow.prefab";
  public  const string UIActTerrRankRewardIconItem= "Assets/ResBundles/Prefabs/UI/ActivityTerrain/Rank/UIActTerrRankRewardIconItem.prefab";

  public  const string ActTerrPhaseProgress = "Assets/ResBundles/Prefabs/AutoFollow/ActTerrPhaseProgress.prefab";

  public  const string UIPlayerLevelUpWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIPlayerLevelUpWindow.prefab";

  /// <summary>
  /// Like LoadingWindow, this path is under Assets/Resources/UI, so Unity's Resources rules apply
  /// to it. UIGameLoadingItem, declared later, lives under ResBundles in Prefabs/UI/Common.
  /// </summary>
  public  const string GameLoadingWindow = "Assets/Resources/UI/GameLoadingWindow.prefab";

  //储蓄罐界面
  public   const  string UIActSavingPotWindow= "Assets/ResBundles/Prefabs/UI/SavingPot/UIActSavingPotWindow.prefab";

  public  const string UIStartCombatPanel = "Assets/ResBundles/Prefabs/UI/Battle/UIStartCombatPanel.prefab";

  /// <summary>
  /// This base slot-machine prefab sits in Prefabs/UI/SlotMachine. Each numbered act (Act1, Act3,
  /// Act7, Act9) has its own subfolder and its own constants further down.
  /// </summary>
  public  const string UISlotMachine = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachine.prefab";

  public  const string UIActSavingPotTipWindow = "Assets/ResBundles/Prefabs/UI/SavingPot/UIActSavingPotTipWindow.prefab";
  public  const string ActSlotMachineBubble = "Assets/ResBundles/Prefabs/AutoFollow/ActSlotMachineBubble.prefab";
  //老虎机奖励Item
  public  const string UISlotMachineRewardItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineRewardItem.prefab";
  public  const   string UISlotMachineRewardInfo = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineRewardInfo.prefab";
  public  const   string UIDelayFlyItem = "Assets/ResBundles/Prefabs/UI/Common/UIDelayFlyItem.prefab";
  public  const   string UIMainDrawCoinItem = "Assets/ResBundles/Prefabs/UI/TopWindow/UIMainDrawCoinItem.prefab";

  public  const string UIManagerBanner = "Assets/ResBundles/Prefabs/UI/Manager/UIManagerBanner.prefab";
  public  const string ActDragonName = "Assets/ResBundles/Prefabs/AutoFollow/ActDragonName.prefab";

  /// <summary>
  /// The StorePages subfolder groups the store page prefabs. The same folder name does not appear
  /// in UIStoreSupervisorPageItem, which lives under Supervisor/Store.
  /// </summary>
  public const string UIStoreChestPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreChestPageItem.prefab";
  public const string UIStoreCombinationPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreCombinationPageItem.prefab";
  public const string UIStoreOperationPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreOperationPageItem.prefab";
  public const string UIStoreConsumablesPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreConsumablesPageItem.prefab";
  public const string UIStoreOperationPageItem2 = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreOperationPageItem2.prefab";
  public const string UIStoreRepetitionOnSalePageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreRepetitionOnSalePageItem.prefab";
  public const string UIStoreSpecialPackPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreSpecialPackPageItem.prefab";

  public  const string ActMilestoneName="Assets/ResBundles/Prefabs/AutoFollow/ActMilestoneName.prefab";
  public  const string ActUpgradePhaseTxt="Assets/ResBundles/Prefabs/AutoFollow/ActUpgradePhaseTxt.prefab";
  public  const string ActUpgradePhaseTips="Assets/ResBundles/Prefabs/AutoFollow/ActUpgradePhaseTips.prefab";
  
  
  //活动奖励领取界面
  public  const string  UIActRewardReceiveWindow = "Assets/ResBundles/Prefabs/UI/Common/UIActRewardReceiveWindow.prefab";
  
  //缺少图纸
  public  const string  UIGearNotEnoughWindow="Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearNotEnoughWindow.prefab";
  
  //材料不足Item
  public  const string  UINeedPropItem = "Assets/ResBundles/Prefabs/UI/QuickBuy/UINeedPropItem.prefab";
  
  public  const string  UIQuickBuyBanner = "Assets/ResBundles/Prefabs/UI/QuickBuy/UIQuickBuyBanner.prefab";
  public  const string  UIQuickBuyItem = "Assets/ResBundles/Prefabs/UI/QuickBuy/UIQuickBuyItem.prefab";
  
  //修改名字
  public  const string  UIChangeNameWindow = "Assets/ResBundles/Prefabs/UI/Common/UIChangeNameWindow.prefab";
  
  //钓鱼机
  public const string UISlotMachineFishing = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineFishing.prefab";
  
  //抽奖按钮
  public const string BtnStartRaffle = "Assets/ResBundles/Prefabs/UI/SlotMachine/BtnStartRaffle.prefab";
  
  //钓鱼机按钮Item
  public const string UISlotFishingBtnItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotFishingBtnItem.prefab";
  
  //钓鱼机打折
  public const string UISlotMachineDiscount = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineDiscount.prefab";
  
  //钓鱼机排名
  public const string UISlotMachineRank = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineRank.prefab";
  
  //排名奖励Item
  public const string UISlotMachineRankRewardItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineRankRewardItem.prefab";

  /// <summary>
  /// The identifier and the file name both read UISlotMProp with a lone M. It sits in
  /// SlotMachine/Rank alongside the other rank entries.
  /// </summary>
  public const string  UISlotMPropItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMPropItem.prefab";
  //排名领取框窗口
  public const string UISlotMachineRankItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineRankItem.prefab";
  
  //排名领取窗口
  public const string UISlotMachineRankGetReward = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/UISlotMachineRankGetReward.prefab";
  
  //奖励道具Item
  public const string PropRewardItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Rank/PropRewardItem.prefab";
  
  /// <summary>
  /// Spelled Finishing, which differs from the UISlotMachineFishing constant declared earlier in
  /// the same SlotMachine folder. The two names are separate files.
  /// </summary>
  public const string UISlotMachineFinishingInfo = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineFinishingInfo.prefab";


  public const string UISlotFinishInfoItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotFinishInfoItem.prefab";
  
  //指引界面
  public const string UIBundleGuideWindow= "Assets/ResBundles/Prefabs/UI/GiftPack/UIBundleGuideWindow.prefab";
  
  //进入副本Itemm
  public const  string  UIDungeonEntranceItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonEntranceItem.prefab";
  
  //副本进入窗口
  public const string UIDungeonEntranceWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonEntranceWindow.prefab";
  
  
  //副本结算UI
  public const string UIDungeonVictoryWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/BattleResult/UIDungeonVictoryWindow.prefab";
  /// <summary>
  /// UIBattleVictoryWindow, declared much later, shares this Dungeon/BattleResult folder, so the
  /// victory and defeat prefabs for both flows are found here.
  /// </summary>
  public const string UIDungeonDefeatWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/BattleResult/UIDungeonDefeatWindow.prefab";


  public const string UIDungeonTurnItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonTurnItem.prefab";
  public const string UIDungeonBtnSkipItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonBtnSkipItem.prefab";
  public const string UIBattleBtnSkipItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleBtnSkipItem.prefab";
  public const string UIBattleBtnSpeedx2Item = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleBtnSpeedx2Item.prefab";
  
  /// <summary>
  /// The digit is part of the file name. UIDungeon2FightWindow further down is a separate prefab in
  /// the same Dungeon folder.
  /// </summary>
  public const string UIDungeon1FightWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeon1FightWindow.prefab";
  public const string UIBattleProgressBigNodeItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressBigNodeItem.prefab";
  public const string UIBattleProgressSmallNodeItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressSmallNodeItem.prefab";
  public const string UIBattleProgressBarItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressBarItem.prefab";
  public const string UIBattleProgressItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIBattleProgressItem.prefab";
  public const string UIDungeon2FightWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeon2FightWindow.prefab";

  /// <summary>
  /// UIDungeon1DetailWindow, UIDungeonDetail1 and UIDungeonDetail2, declared later, are further
  /// files in this same folder. Their names reuse these words in a different order, so choosing
  /// among them depends on the exact identifier.
  /// </summary>
  public const string   UIDungeonDetailWindow ="Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetailWindow.prefab";
  
  public const  string  UIDungeonBossComingWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonBossComingWindow.prefab";

  public const  string  UIAutoBuildGearWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIAutoBuildGearWindow.prefab";
  public const  string  UIDungeonPropItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonPropItem.prefab";

  public const  string  UIAFKIncomeWindow = "Assets/ResBundles/Prefabs/UI/Explore/UIAFKIncomeWindow.prefab";
  
  
  public const  string  UIGoNextTerrainItem = "Assets/ResBundles/Prefabs/UI/Terrain/UIGoNextTerrainItem.prefab";
  
  //新手抽奖活动
  public const  string  UISlotMachine_Act3 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachine_Act3.prefab";
  /// <summary>
  /// The Act3 subfolder of SlotMachine holds this act's machine, button item and rank prefabs.
  /// Their constants carry the _Act3 suffix, which also appears in the file names.
  /// </summary>
  public const  string  UISlotMachine_Act3_BtnItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachine_Act3_BtnItem.prefab";
  public const  string  UISlotMachineRank_Act3 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachineRank_Act3.prefab";
  public const  string  UISlotMachineRankItem_Act3 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act3/UISlotMachineRankItem_Act3.prefab";
  
  //cdk需求
  public const string  UICDKWindow  = "Assets/ResBundles/Prefabs/UI/Setting/UICDKWindow.prefab";


  //展示领取窗口
  public const string  UICommonRewardWindow = "Assets/ResBundles/Prefabs/UI/Common/UICommonRewardWindow.prefab";

  public const  string  UISprintActEntranceWindow = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActEntranceWindow.prefab";
  public const  string  UISprintActEntranceItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActEntranceItem.prefab";
  public const  string  UISprintActStoreWindow = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActStoreWindow.prefab";

  /// <summary>
  /// The two Act1 constants live in SlotMachine/Act1, although they are declared between SprintAct
  /// entries. Only the path shows where they live.
  /// </summary>
  public const  string  UISlotMachineRank_Act1 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act1/UISlotMachineRank_Act1.prefab";
  public const  string  UISlotMachineRankItem_Act1 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act1/UISlotMachineRankItem_Act1.prefab";

  public const  string  UIRewardItem2 = "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab";

  public const  string  UISprintActStoreItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActStoreItem.prefab";
  
  public const  string  UISprintActStoreTabItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActStoreTabItem.prefab";

  // 新的窗口。通知
  public const  string  UICommonNoticeWindow = "Assets/ResBundles/Prefabs/UI/Common/UICommonNoticeWindow.prefab";
  
  //副本1的Item
  public const  string  UIDungeonItem_1 = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonItem_1.prefab";
  
  // 成长基金-界面
  public const string   UIGrowthPackRewardItem = "Assets/ResBundles/Prefabs/UI/ActGrowthPack/UIGrowthPackRewardItem.prefab";
  public const string   UIGrowthPackWindow = "Assets/ResBundles/Prefabs/UI/ActGrowthPack/UIGrowthPackWindow.prefab";

  
  

  public const  string  UISprintActStoreWindow2 = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActStoreWindow2.prefab";
  
  public const  string  UISprintActTaskItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActTaskItem.prefab";
  
  public const  string  UISprintActRankRewardItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActRankRewardItem.prefab";
  
  public const  string  UISprintActRankListItem = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActRankListItem.prefab";
  public const  string  SprintActTop3RankItem = "Assets/ResBundles/Prefabs/UI/SprintAct/SprintActTop3RankItem.prefab";
  
  public const string UIGameLoadingItem= "Assets/ResBundles/Prefabs/UI/Common/UIGameLoadingItem.prefab";

  public const string UITaskTipWindow= "Assets/ResBundles/Prefabs/UI/Common/UITaskTipWindow.prefab";
  
  //日常任务
  public const string UIDailyTaskWindow= "Assets/ResBundles/Prefabs/UI/DailyTask/UIDailyTaskWindow.prefab";
  public const string UIDailyTaskRewardNode= "Assets/ResBundles/Prefabs/UI/DailyTask/UIDailyTaskRewardNode.prefab";
  public const string DailyTaskRewardItem= "Assets/ResBundles/Prefabs/UI/DailyTask/DailyTaskRewardItem.prefab";
  public const string DailyTaskItem= "Assets/ResBundles/Prefabs/UI/DailyTask/DailyTaskItem.prefab";

  public const string  UISprintActStorePage0 = "Assets/ResBundles/Prefabs/UI/SprintAct/UISprintActStorePage0.prefab";
  
  public const string  UIFlipBoxStartWindow = "Assets/ResBundles/Prefabs/UI/FlipBox/UIFlipBoxStartWindow.prefab";
  /// <summary>
  /// This is the FlipBox subfolder set, a different set from the UIFlipBox… prefabs directly under
  /// Prefabs/UI declared near the top of the class.
  /// </summary>
  public const string  UIFlipBoxWindow = "Assets/ResBundles/Prefabs/UI/FlipBox/UIFlipBoxWindow.prefab";
  public const string  UIFlipBoxFailWindow = "Assets/ResBundles/Prefabs/UI/FlipBox/UIFlipBoxFailWindow.prefab";
  public const string  UIFlipBoxAwardWindow = "Assets/ResBundles/Prefabs/UI/FlipBox/UIFlipBoxAwardWindow.prefab";
  // 新人礼包
  public const string  UIStoreNewPlayerPackItem = "Assets/ResBundles/Prefabs/UI/Store/UIStoreNewPlayerPackItem.prefab";
  public const string  UINewPlayerPackWindow = "Assets/ResBundles/Prefabs/UI/Store/UINewPlayerPackWindow.prefab";


  public const string  UIStoreSpecialPackItem_Coach = "Assets/ResBundles/Prefabs/UI/Store/Coach/UIStoreSpecialPackItem_Coach.prefab";
  /// <summary>
  /// The identifier and the file name both read Specia, without an l, and the string must keep that
  /// spelling. The file sits in Store/Coach together with UIStoreSpecialPackItem_Coach.
  /// </summary>
  public const string  UIStoreSpeciaCoachItem = "Assets/ResBundles/Prefabs/UI/Store/Coach/UIStoreSpeciaCoachItem.prefab";
  public const string  UIStoreSpecialPackTipWindow = "Assets/ResBundles/Prefabs/UI/Store/UIStoreSpecialPackTipWindow.prefab";

  public const  string  UICoachRewardWindow = "Assets/ResBundles/Prefabs/UI/Common/UICoachRewardWindow.prefab";

  public const  string  UICoachRewardItem = "Assets/ResBundles/Prefabs/UI/Store/Coach/UICoachRewardItem.prefab";
  public const   string  UIShowOfflineManagerInfoWindow = "Assets/ResBundles/Prefabs/UI/Store/Coach/UIShowOfflineManagerInfoWindow.prefab";

  //七日活动
  public const string  UISevenDayWindow = "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayWindow.prefab";
  public const string   UISevenDayPointsRewardItem = "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayPointsRewardItem.prefab";
  public const string UISevenDayTabItem = "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayTabItem.prefab";
  public const string UISevenDayTaskItem = "Assets/ResBundles/Prefabs/UI/SevenDay/UISevenDayTaskItem.prefab";

  public const  string  UIShopInfoWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIShopInfoWindow.prefab";

  //礼包宝箱
  public const  string  UIGearBagCompleteWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearBagCompleteWindow.prefab";
  public const  string  UIBuildGearTipWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearTipWindow.prefab";

  public const string  Act6UpgradeBtn = "Assets/ResBundles/Prefabs/AutoFollow/Act6UpgradeBtn.prefab";

  //图纸转化窗口
  public const  string  UIPrintConvertWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIPrintConvertWindow.prefab";

  public const string  UIOpenChestSelectWindow = "Assets/ResBundles/Prefabs/UI/Common/UIOpenChestSelectWindow.prefab";

  //主线任务
  public const string  UIMainTaskWindow  = "Assets/ResBundles/Prefabs/UI/MainTask/UIMainTaskWindow.prefab";
  public const string UIChestIconItem = "Assets/ResBundles/Prefabs/UI/Common/UIChestIconItem.prefab";

  //订单
  public  const string  UIOrderItem = "Assets/ResBundles/Prefabs/UI/Order/UIOrderItem.prefab";
  public  const string  UIOrderWindow = "Assets/ResBundles/Prefabs/UI/Order/UIOrderWindow.prefab";
  
  /// <summary>
  /// The identifier and the file name both begin UIBug; the path is kept exactly as the file is
  /// named.
  /// </summary>
  public  const string  UIBugArenaTicketWindow = "Assets/ResBundles/Prefabs/UI/Arena/UIBugArenaTicketWindow.prefab";
  public const string UIMainTaskTipWindow = "Assets/ResBundles/Prefabs/UI/Common/UIMainTaskTipWindow.prefab";
  public const string UIMainDoubleItem = "Assets/ResBundles/Prefabs/UI/BottomWindow/UIMainDoubleItem.prefab";
  public  const string  UIMaterialNotEnoughItem = "Assets/ResBundles/Prefabs/UI/Common/UIMaterialNotEnoughItem.prefab";
  public  const string  UIGearNotEnoughNewWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearNotEnoughNewWindow.prefab";

  /// <summary>
  /// Shares the Advertisement folder with UIGoldAdWindow, which was declared earlier. The two are
  /// separate files, so switching from one to the other means choosing a different constant.
  /// </summary>
  public  const string  UIGoldAdNewWindow = "Assets/ResBundles/Prefabs/UI/Advertisement/UIGoldAdNewWindow.prefab";


  /// <summary>
  /// The Act7 subfolder follows the same layout as Act3: a machine, a button item, a rank window
  /// and a rank item, each with the _Act7 suffix.
  /// </summary>
  public  const string  UISlotMachine_Act7 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachine_Act7.prefab";
  public  const string  UISlotMachine_Act7_BtnItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachine_Act7_BtnItem.prefab";
  public  const string  UISlotMachineRank_Act7 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachineRank_Act7.prefab";
  public  const string  UISlotMachineRankItem_Act7 = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act7/UISlotMachineRankItem_Act7.prefab";

  
  // 回归奖励
  public  const string  UIReturnRewardPackWindow = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardPack/UIReturnRewardPackWindow.prefab"; // 回归奖励界面窗口
  /// <summary>
  /// ReturnReward prefabs are split across ReturnReward/ReturnRewardPack,
  /// ReturnReward/ReturnRewardWindow and the ReturnReward folder itself. The sign-in, area and
  /// double-income items sit at that top level, so their paths are one segment shorter than their
  /// neighbours'.
  /// </summary>
  public  const string  UIReturnRewardPackItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardPack/UIReturnRewardPackItem.prefab"; // 回归奖励界面 任务物品
  public  const string  UIReturnRewardWindow = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardWindow.prefab"; // 回归奖励首页界面
  public  const string  UIReturnRewardTabItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTabItem.prefab"; // 回归奖励首页界面选择页签item
  public  const string  UIReturnRewardSignInItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardSignInItem.prefab"; // 回归奖励首页界面游行item
  public  const string  UIReturnRewardAreaItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardAreaItem.prefab"; // 回归奖励首页界面区域item
  public  const string  UIReturnRewardTaskItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTaskItem.prefab"; // 回归奖励任务item
  public  const string  UIReturnRewardTaskTabItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/ReturnRewardWindow/UIReturnRewardTaskTabItem.prefab"; // 回归奖励任务tab页
  public  const string  UIReturnRewardDoubleIncomeItem = "Assets/ResBundles/Prefabs/UI/ReturnReward/UIReturnRewardDoubleIncomeItem.prefab"; // 回归奖励双倍领取收益item

    public const  string  UIUpgradeTipWindow = "Assets/ResBundles/Prefabs/UI/Common/UIUpgradeTipWindow.prefab";


    public const  string  UIDungeonRewardItem = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonRewardItem.prefab";
    /// <summary>
    /// The 1 between Dungeon and Detail is part of the file name. This constant and
    /// UIDungeonDetailWindow are different files in the same folder.
    /// </summary>
    public const  string  UIDungeon1DetailWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeon1DetailWindow.prefab";
    public const  string  UIDungeon1DetailReward = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeon1DetailReward.prefab";
    public const  string  UIDungeonDetailReward = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetailReward.prefab";
    public const  string  UIDungeonDetail1 = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetail1.prefab";//副本1 怪物列表UI
    public const  string  UIDungeonDetail2 = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonDetail2.prefab";//副本2 怪物列表UI

    public const  string  UIDungeonFirstTimeReward = "Assets/ResBundles/Prefabs/UI/Dungeon/UIDungeonFirstTimeReward.prefab";
    public const  string  UIGearCompareWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearCompareWindow.prefab";
    public const  string  UIGearPrintConvertPopWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearPrintConvertPopWindow.prefab";

  
 public const  string  UIHallowmasWindow = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasWindow.prefab";
 public const  string  UIHallowmasPageItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasPageItem.prefab";


  public const  string  UIHallowmasBossRankingRewardWindow = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardWindow.prefab";
  public const  string  UIHallowmasBossRankingRewardTab = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardTab.prefab";
  public const  string  UIHallowmasBossRankingRewardRow = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardRow.prefab";
  public const  string  UIHallowmasBossRankingRewardItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasBossRankingRewardItem.prefab";

  public const string UIHallowmasPackWindow = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPack/UIHallowmasPackWindow.prefab";
  public const string UIHallowmasPackItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPack/UIHallowmasPackItem.prefab";
  public const string UIHallowmasLottery = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLottery.prefab";
  public const string UIHallowmasLotteryCell = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLotteryCell.prefab";
  public const string UIHallowmasLotteryTotalCell = "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLotteryTotalCell.prefab";
  #region 万圣节Pass
  /// <summary>
  /// #region and #endregion only fold the editor view and produce no code. Each #region needs a
  /// matching #endregion or the file does not compile, and the Mother's Day block further down
  /// nests one region inside another, which closes with two #endregion lines in a row.
  /// </summary>
  public const string UIHallowmasPassTaskItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasPassTaskItem.prefab";
  public const string UIHallowmasPassTaskElement = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasPassTaskElement.prefab";
   #endregion
  #region 万圣节商店
  /// <summary>
  /// Its path points into Prefabs/UI/Statue, not into the Hallowmas folder used by the entries
  /// around it. A region label has no effect on the value.
  /// </summary>
  public const  string  UIStatueInfoWindow = "Assets/ResBundles/Prefabs/UI/Statue/UIStatueInfoWindow.prefab";
  #endregion
  #region 万圣节PassWindow
  public const string UIHallowmasPassElement = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPass/UIHallowmasPassElement.prefab";
  /// <summary>
  /// The region it sits in mixes folders: this path is under Prefabs/AutoFollow, while
  /// UIPrefabFlyItem, a few lines down, is under Prefabs/UI/Common.
  /// </summary>
  public const string StatueIncomeBubble = "Assets/ResBundles/Prefabs/AutoFollow/StatueIncomeBubble.prefab";
  //---tween动画飞行
  public const string UIPrefabFlyItem =  "Assets/ResBundles/Prefabs/UI/Common/UIPrefabFlyItem.prefab";
  #endregion
  // 新装备详情窗口
  public const  string  UITacticalInfoWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalInfoWindow.prefab";
  public const  string  UIPetRewardInfoWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetRewardInfoWindow.prefab";
  public const  string  UIPetRewardAttrItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetRewardAttrItem.prefab";
  public const string UIRewardBubbleWindow   = "Assets/ResBundles/Prefabs/UI/Common/UIRewardBubbleWindow.prefab";
  public const string UIRwardBubbleItem = "Assets/ResBundles/Prefabs/UI/Common/UIRwardBubbleItem.prefab";
  /// <summary>
  /// UIRwardBubbleItem on the previous line names a different file in the same Common folder; the
  /// two names differ by one letter, and the two strings are not equal.
  /// </summary>
  public const string UIRewardBubbleItem = "Assets/ResBundles/Prefabs/UI/Common/UIRewardBubbleItem.prefab";
  // 每周劵排行榜
  public const string WeeklyRankInstructionWindow   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/WeeklyRankInstructionWindow.prefab";
  public const string UIWeeklyRankWindow   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankWindow/UIWeeklyRankWindow.prefab";
  public const string UIWeeklyRankItem   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankWindow/UIWeeklyRankItem.prefab";
  public const string UIWeeklyRankTop3Item   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankWindow/UIWeeklyRankTop3Item.prefab";
  public const string UIWeeklyRankPlayerInfoWindow   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankWindow/UIWeeklyRankPlayerInfoWindow.prefab";
  /// <summary>
  /// Both instruction prefabs sit directly in Prefabs/UI/WeeklyRank, one with the UI prefix and one
  /// without, while the rank window and its items sit one level deeper in
  /// WeeklyRank/UIWeeklyRankWindow. The prefixed and unprefixed constants name different files.
  /// </summary>
  public const string UIWeeklyRankInstructionWindow   = "Assets/ResBundles/Prefabs/UI/WeeklyRank/UIWeeklyRankInstructionWindow.prefab";
  public const string UIMainWeeklyRankItem   = "Assets/ResBundles/Prefabs/UI/MainWindow/UIMainWeeklyRankItem.prefab";
  
  //  图纸碎片锻造
  public const  string  UIGearPieceComposizeWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearPieceComposizeWindow.prefab";
  // 双排主线任务
  public   const string UIMainTaskWindowItem = "Assets/ResBundles/Prefabs/UI/MainTask/UIMainTaskWindowItem.prefab";
  public const  string  UIBossBoxProbabilityItem= "Assets/ResBundles/Prefabs/UI/Explore/UIBossBoxProbabilityItem.prefab";
  //春节活动（通行证）
   public   const string ActivityPassAwardItem = "Assets/ResBundles/Prefabs/UI/ActivityPass/ActivityPassAwardItem.prefab";
  public   const string ActivityPassWindow= "Assets/ResBundles/Prefabs/UI/ActivityPass/ActivityPassWindow.prefab";
  
  public   const string UIActivityPassWindow= "Assets/ResBundles/Prefabs/UI/ActivityPass/UIActivityPassWindow.prefab";
  public   const string UIActivityPassAwardItem= "Assets/ResBundles/Prefabs/UI/ActivityPass/UIActivityPassAwardItem.prefab";
  public   const string UIActivityPassVIPWindow= "Assets/ResBundles/Prefabs/UI/ActivityPass/UIActivityPassVIPWindow.prefab";
  public   const string UIActivityPassInstructionWindow ="Assets/ResBundles/Prefabs/UI/ActivityPass/UIActivityPassInstructionWindow.prefab";
  //幻影赞助商活动
  public  const string UIActTerrainForecastItem= "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTerrainForecastItem.prefab";
  public  const string UIActTerrainForecastWindow= "Assets/ResBundles/Prefabs/UI/ActivityTerrain/UIActTerrainForecastWindow.prefab";

 #region 皮肤
 public const  string  UISkinWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinWindow.prefab"; // 皮肤窗口
 public const  string  UISkinDetailWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinDetailWindow.prefab"; // 皮肤详情（角色）窗口
 public const  string  UISkinTipWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinTipWindow.prefab"; // 皮肤tip窗口
 public const  string  UISkinTicketWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinTicketWindow.prefab"; // 皮肤券窗口
 /// <summary>
 /// This is under its own Prefabs/UI/PetBox folder, unlike UIPetBoxWindow, UIPetBoxInfolWindow and
 /// the other pet prefabs under Explore/Pet.
 /// </summary>
 public const  string  UIPetBoxDetailWindow = "Assets/ResBundles/Prefabs/UI/PetBox/UIPetBoxDetailWindow.prefab"; // 宠物宝箱详情（宝箱）窗口
 public const  string  UIRuneBoxDetailWindow = "Assets/ResBundles/Prefabs/UI/RuneBox/UIRuneBoxDetailWindow.prefab"; // 战术宝箱详情（宝箱）窗口
 public const  string  UISkinTabItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinTabItem.prefab"; // 皮肤页签
 public const  string  UISkinCharacterItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinCharacterItem.prefab"; // 皮肤角色item
 public const  string  UISkinGroupItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinGroupItem.prefab"; // 皮肤列表索引
 public const  string  UISkinCharacterContent = "Assets/ResBundles/Prefabs/UI/Skin/UISkinCharacterContent.prefab"; // 皮肤角色内容
 public const  string  UISkinGalleryItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinGalleryItem.prefab"; // 皮肤图鉴
 public const  string  UIThanksgivingLotteryCell = "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingLotteryCell.prefab"; // 感恩节抽奖-roll点图
 public const  string  UIThanksgivingLotteryTotalCell = "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingLotteryTotalCell.prefab"; // 感恩节抽奖总roll点reward
 public const string   UIStoreBlackFridayPageItem = "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreBlackFridayPageItem.prefab"; // 交易日活动 
 public const  string  UIBlackFridayEntrance = "Assets/ResBundles/Prefabs/UI/Store/UIBlackFridayEntrance.prefab"; // 黑5日活动入口
 public const  string  UISkinAvatarItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarItem.prefab"; // 角色头像&头像框item
 public const  string  UISkinAvatarWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarWindow.prefab"; // 角色头像&头像框窗口
 public const  string  UISkinAvatarTabItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarTabItem.prefab"; // 角色头像&头像框页签
 public const  string  UISkinAvatarContent = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarContent.prefab"; // 角色头像
 public const  string  UISkinAvatarFrameContent = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAvatarFrameContent.prefab"; // 角色头像框
 public const  string  UISkinGalleryContent = "Assets/ResBundles/Prefabs/UI/Skin/UISkinGalleryContent.prefab"; // 皮肤图鉴内容

 #endregion
 

  /// <summary>
  /// Uses Explore/Tactical and Explore/Pet, the same folders as the earlier tactical and pet
  /// windows. UIRuneBoxDetailWindow, just above, has its own RuneBox folder instead.
  /// </summary>
  public const string UITacticalBoxDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxDetailWindow.prefab";
  public const string UIPetBoxGalleryWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetBoxGalleryWindow.prefab";
  public const string UITacticalBoxGalleryWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxGalleryWindow.prefab";
  public const string UITacticalBoxGalleryItem = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalBoxGalleryItem.prefab";

  #region 通用
  public const string  UIEmptySlotItem = "Assets/ResBundles/Prefabs/UI/Common/UIEmptySlotItem.prefab";
  #endregion
  public const string UIThanksgivingWindow = "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingWindow.prefab";

  #region 皮肤Pass
   public  const string  SkinButton = "Assets/ResBundles/Prefabs/UI/Skin/SkinButton.prefab";
   public  const string  UISkinGetContent = "Assets/ResBundles/Prefabs/UI/Skin/UISkinGetContent.prefab";
   public const string UISkinGetItem = "Assets/ResBundles/Prefabs/UI/Skin/UISkinGetItem.prefab";
   public const string UIThanksgivingPassItem = "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingPass/UIThanksgivingPassItem.prefab";
  #endregion
  #region 感恩节PassWindow
  /// <summary>
  /// Although it is listed in a region about Thanksgiving, this path is in Hallowmas/HallowmasPass,
  /// the folder that also holds UIHallowmasPassElement. Its neighbour UIThanksgivingPassElement is
  /// in Thanksgiving/ThanksgivingPass.
  /// </summary>
  public const string UIHallowmasPassItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPass/UIHallowmasPassItem.prefab";
   public const string UIThanksgivingPassElement = "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingPass/UIThanksgivingPassElement.prefab";
  #endregion
  #region 感恩节商店
   public const string UIStorePropItem = "Assets/ResBundles/Prefabs/UI/Store/UIStorePropItem.prefab";
  #endregion
  public const  string  UISkinAwardWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinAwardWindow.prefab";

  public const string UITacticalAwardWindow = "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalAwardWindow.prefab";
  public const  string  UIDisassemblyDetailWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDisassemblyDetailWindow.prefab";
  public const string UIBlueprintLevelUpDetailWindow = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBlueprintLevelUpDetailWindow.prefab";
  public const string UIDisassemblyDetailItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIDisassemblyDetailItem.prefab";
  public const string UIArenaSeasonRewardIconItem = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardIconItem.prefab";
  public const string UIArenaSeasonRewardItem = "Assets/ResBundles/Prefabs/UI/Arena/UIArenaSeasonRewardItem.prefab";

  public const string UIWeaponShopLvItem = "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIWeaponShopLvItem.prefab";

  public const string UIThanksgivingPackItem = "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingPack/UIThanksgivingPackItem.prefab";

  #region 圣诞节活动

  public const string UIChristmasPackWindow = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasPack/UIChristmasPackWindow.prefab";

  public const string UIChristmasLottery = "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasLottery.prefab";

  public const string UIChristmasBossExchangeShopItem = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasBoss/UIChristmasBossExchangeShopItem.prefab";
  public const string UIChristmasBossExchangeShopWindow = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasBoss/UIChristmasBossExchangeShopWindow.prefab";

  /// <summary>
  /// The Christmas boss ranking prefabs are directly under Prefabs/UI/WorldBoss, not under
  /// Christmas/ChristmasBoss, where the two exchange-shop entries just above are stored.
  /// </summary>
  public const string UIChristmasBossRankingRewardTab = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardTab.prefab";
  public const string UIChristmasBossRankingRewardWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardWindow.prefab";
  public const string UIChristmasBossRankingRewardItem  = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardItem.prefab";
  public const string UIChristmasBossRankingRewardContentItem  = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIChristmasBossRankingRewardContentItem.prefab";
  public const string UIWorldBossBuffWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIWorldBossBuffWindow.prefab";
  public const string UIBattleVictoryWindow = "Assets/ResBundles/Prefabs/UI/Dungeon/BattleResult/UIBattleVictoryWindow.prefab";

  public const string UIChristmasTree = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTree.prefab";
  public const string ChristmasTreeBubble = "Assets/ResBundles/Prefabs/AutoFollow/ChristmasTreeBubble.prefab";
  public const string UIChristmasTreeProgressAward = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeProgressAward.prefab";

  public const string UIChristmasTreeUserNode = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeUserNode.prefab";

  public const string UIWorldBossMainWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIWorldBossMainWindow.prefab";
  
  

  public const string UIChristmasTreeInfoWindow = "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasTreeInfoWindow.prefab";

  public const string UIChristmasWindow = "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasWindow.prefab";

  public const string UIChristmasLotteryTotalCell = "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasLotteryTotalCell.prefab";

  public const string UIWorldBossShopWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIWorldBossShopWindow.prefab";
  public const string UIWorldBossShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIWorldBossShopItem.prefab";
  
  

  public const string UIChristmasTreeBox = "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeBox.prefab";

  #endregion

  public const string UIHallowmasTaskRewardItem = "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasTaskRewardItem.prefab";

  /// <summary>
  /// ActivityPassAct is a separate folder from ActivityPass, which holds
  /// UIActivityPassInstructionWindow and the other ActivityPass prefabs. The two instruction
  /// windows are different files.
  /// </summary>
  public const  string  UIActivityPassActInstructionWindow = "Assets/ResBundles/Prefabs/UI/ActivityPassAct/UIActivityPassActInstructionWindow.prefab";
  
  //充值促进
  public const  string  UICumulativePayWindow = "Assets/ResBundles/Prefabs/UI/CumulativePay/UICumulativePayWindow.prefab";
  /// <summary>
  /// This folder is only for the standalone cumulative-pay prefabs. The New Year, BirthdayOne and
  /// Easter cumulative-pay windows each live in their own event folder and have their own
  /// constants.
  /// </summary>
  public const  string  UICumulativePayRewardItem = "Assets/ResBundles/Prefabs/UI/CumulativePay/UICumulativePayRewardItem.prefab";
  
  //宠物技能
  public   const string  UIPetSkillItem = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetSkillItem.prefab";
  public   const string  UIPetSkillDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/Pet/UIPetSkillDetailWindow.prefab";

//渠道付
  public   const string  UIChannelPay = "Assets/ResBundles/Prefabs/UI/Store/ChannelPay/UIChannelPay.prefab";
  public   const string  UIChannelPayProgressAward = "Assets/ResBundles/Prefabs/UI/Store/ChannelPay/UIChannelPayProgressAward.prefab";
  public   const string  UIChannelPayWeeklyWindow = "Assets/ResBundles/Prefabs/UI/Store/ChannelPay/UIChannelPayWeeklyWindow.prefab";

  public   const string  UIRewardTipWindow = "Assets/ResBundles/Prefabs/UI/Common/UIRewardTipWindow.prefab";
  
  #region 新年活动
  public const string UINewYearWindow = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearWindow.prefab";
  public const string UINewYearLottery = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLottery.prefab";
  public const string UINewYearLotteryCell = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLotteryCell.prefab";
  public const string UINewYearLotteryTotalCell = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLotteryTotalCell.prefab";
  public const string UINewYearPack = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPack.prefab";
  public const string UINewYearPackItem = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPackItem.prefab";
  // 新年-主页
  public const string UINewYearPass = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPass.prefab";
  public const string UINewYearPassItem = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPassItem.prefab";
  public const string UINewYearTab = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTab.prefab";
  public const string UINewYearTask = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTask.prefab";
  public const string UINewYearTaskItem = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTaskItem.prefab";
  public const string UINewYearTaskRewardItem = "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTaskRewardItem.prefab";
  // 新年-刷新充值界面
  public const string UINewYearCumulativePayWindow = "Assets/ResBundles/Prefabs/UI/NewYear/NewYearCumulativePay/UINewYearCumulativePayWindow.prefab";
  public const string UINewYearCumulativePayRewardItem = "Assets/ResBundles/Prefabs/UI/NewYear/NewYearCumulativePay/UINewYearCumulativePayRewardItem.prefab";
  // 新年-BOSS战
  public const string UIWorldBossRankListItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/UIWorldBossRankListItem.prefab"; // 新年boss排行列表
  public const string UINewYearBossRankingRewardWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardWindow.prefab"; 
  public const string UINewYearBossRankingRewardContent = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardContent.prefab"; 
  public const string UINewYearBossRankingRewardContentItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardContentItem.prefab"; 
  public const string UINewYearBossRankingRewardItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardItem.prefab"; 
  public const string UINewYearBossRankingRewardTab = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossRankingRewardTab.prefab";  
  public const string UINewYearBossExchangeShopWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossExchangeShopWindow.prefab"; 
  public const string UINewYearBossExchangeShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossExchangeShopItem.prefab";
  public const string UINewYearBossTicketShopWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossTicketShopWindow.prefab"; 
  public const string UINewYearBossTicketShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/NewYear/UINewYearBossTicketShopItem.prefab";
  #endregion
  #region 皮肤详情展示
  public   const string  UISkinDetailDisplayWindow = "Assets/ResBundles/Prefabs/UI/Skin/UISkinDetailDisplayWindow.prefab";
  #endregion
  #region 活动AO.OJK
  /// <summary>
  /// Act9 adds another SlotMachine subfolder after Act1, Act3 and Act7. The Valentine's Day entries
  /// in the same region use a separate ValentinesDay folder.
  /// </summary>
  public   const string  UISlotMachineWishing = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishing.prefab";
  public   const string  UISlotMachineWishingWindow = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingWindow.prefab";
  public   const string  UISlotMachineWishingRankWindow = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRankWindow.prefab";
  public   const string  UISlotMachineWishingRateButton = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRateButton.prefab";
  public   const string  UISlotMachineWishingRankItem = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRankItem.prefab";
  public   const string  UISlotMachineWishingRankProduct = "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRankProduct.prefab";

  public   const string  UIValentinesDayWindow = "Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayWindow.prefab";
  public   const string  UIValentinesDayProgressAward = "Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayProgressAward.prefab";
  public   const string  UIValentinesDayInviteItem = "Assets/ResBundles/Prefabs/UI/ValentinesDay/UIValentinesDayInviteItem.prefab";
  #endregion

  #region 周年庆活动
  public const string UIBirthdayOneWindow = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneWindow.prefab";
  public const string UIBirthdayOnePass = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePass.prefab";
  public const string UIBirthdayOnePassItem = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePassItem.prefab";
  public const string UIBirthdayOnePassItemProgress = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePassItemProgress.prefab";
  public const string UIBirthdayOnePassItemProp = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePassItemProp.prefab";
  public const string UIBirthdayOneTab = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneTab.prefab";
  // 周年庆-充值界面
  public const string UIBirthdayOneCumulativePayWindow = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneCumulativePay/UIBirthdayOneCumulativePayWindow.prefab";
  public const string UIBirthdayOneCumulativePayRewardItem = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneCumulativePay/UIBirthdayOneCumulativePayRewardItem.prefab";
  // 周年庆-抽奖
  public const string UIBirthdayOneLottery = "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneLottery.prefab";
  // 周年庆-前置
  public const string UIBirthdayOneServerSubmitProgressAward = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneServerSubmitProgressAward.prefab";
  // 周年庆-兑换商店
  public const string UIBirthdayOneBossExchangeShopWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossExchangeShopWindow.prefab"; 
  public const string UIBirthdayOneBossExchangeShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossExchangeShopItem.prefab";  
  // 周年庆-排行榜
  public const string UIBirthdayOneBossRankingRewardWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardWindow.prefab"; 
  public const string UIBirthdayOneBossRankingRewardTab= "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardTab.prefab"; 
  public const string UIBirthdayOneBossRankingRewardContent = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardContent.prefab"; 
  public const string UIBirthdayOneBossRankingRewardContentItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardContentItem.prefab"; 
  public const string UIBirthdayOneBossRankingRewardItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossRankingRewardItem.prefab"; 
  // 周年庆-门票
  public const string UIBirthdayOneBossTicketShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossTicketShopItem.prefab"; 
  public const string UIBirthdayOneBossTicketShopWindow = "Assets/ResBundles/Prefabs/UI/WorldBoss/BirthdayOne/UIBirthdayOneBossTicketShopWindow.prefab"; 
  #endregion

  #region ---------------------只取皮肤包
  public     const string  UISkinPackDetailItem = "Assets/ResBundles/Prefabs/UI/Explore/UISkinPackDetailItem.prefab";
  public    const string  UISkinPackSelectWindow = "Assets/ResBundles/Prefabs/UI/Explore/UISkinPackSelectWindow.prefab";
  public    const string  UISkinPackDetailWindow = "Assets/ResBundles/Prefabs/UI/Explore/UISkinPackDetailWindow.prefab";
  public const string UIOpenSkinPackWindow = "Assets/ResBundles/Prefabs/UI/Common/UIOpenSkinPackWindow.prefab";
  #endregion
  #region 前置活动
  /// <summary>
  /// This window and the token shop entries below share BirthdayOne/BirthdayOneServerSubmit with
  /// UIBirthdayOneServerSubmitProgressAward, which is declared earlier outside these regions.
  /// </summary>
  public const string UIBirthdayOneServerSubmitWindow = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneServerSubmitWindow.prefab";
  #endregion
  #region pepper兑换商店
  public const string UIBirthdayOneTokenShopWindow = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneTokenShopWindow.prefab";
  public const string UIBirthdayOneTokenShopItem = "Assets/ResBundles/Prefabs/UI/BirthdayOne/BirthdayOneServerSubmit/UIBirthdayOneTokenShopItem.prefab";
  #endregion
  #region 复活节活动--兑换页商店
  public const  string UIEasterBossTicketShopWindow="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossTicketShopWindow.prefab";
  public const  string UIEasterBossTicketShopItem="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossTicketShopItem.prefab";
  #endregion
  #region 复活节活动--排行榜页商店
  public const  string UIEasterBossExchangeShopWindow="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossExchangeShopWindow.prefab";
  public const  string UIEasterBossRankingRewardContentItem="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardContentItem.prefab";
  public const  string UIEasterBossRankingRewardTab="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardTab.prefab";
  public const  string UIEasterBossRankingRewardWindow="Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossRankingRewardWindow.prefab";
  public const  string UIEasterBossExchangeShopItem = "Assets/ResBundles/Prefabs/UI/WorldBoss/Easter/UIEasterBossExchangeShopItem.prefab";                                       
  #endregion
  #region 复活节活动--界面
  public const  string UIEasterTaskContent="Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Task/UIEasterTaskContent.prefab";
  public const  string UIEasterSpinContent="Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinContent.prefab";
  public const  string UIEasterSpinEggSlot="Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinEggSlot.prefab";
  public const  string UIEasterSpinPreviewReward="Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinPreviewReward.prefab";
  public const  string UIEasterPackContent="Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Pack/UIEasterPackContent.prefab";
  /// <summary>
  /// The folder segment is spelled ComulativePayWindow, unlike the identifier, and the string must
  /// keep the folder's spelling to match it. The other Easter windows sit under Easter/PassWindow.
  /// </summary>
  public const  string UIEasterCumulativePayWindow= "Assets/ResBundles/Prefabs/UI/Easter/ComulativePayWindow/UIEasterCumulativePayWindow.prefab"; 
  public const  string UIEasterSpinHammer= "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinHammer.prefab"; 
  public const  string UIEasterPassWindow= "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/UIEasterPassWindow.prefab";
  #endregion
  #region 母亲节活动
  public const  string UIMothersDayWindow= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayWindow.prefab"; 
  public const  string UIMothersDayTab= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTab.prefab"; 
  public const  string UIMothersDayPass= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPass.prefab"; 
  public const  string UIMothersDayPassItem= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPassItem.prefab"; 
  public const  string UIMothersDayPassItemProp= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPassItemProp.prefab"; 
  public const  string UIMothersDayPassItemProgress= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPassItemProgress.prefab"; 
  public const  string UIMothersDayTask= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTask.prefab"; 
  public const  string UIMothersDayTaskItem= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTaskItem.prefab"; 
  public const  string UIMothersDayTaskItemReward= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTaskItemReward.prefab"; 
  public const  string UIMothersDayLottery= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLottery.prefab"; 
  public const  string UIMothersDayLotteryItem= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLotteryItem.prefab"; 
  public const  string UIMothersDayLotteryReward= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLotteryReward.prefab"; 
  public const  string UIMothersDayPack= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPack.prefab"; 
  public const  string UIMothersDayPackItem= "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPackItem.prefab"; 
  #region 母亲节活动WorldBoss
  /// <summary>
  /// This inner region opens inside the Mother's Day region and is closed by the first of the two
  /// #endregion lines that follow the block. The paths themselves move to WorldBoss/MothersDay.
  /// </summary>
  public const  string UIMothersDayBossExchangeShopWindow= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossExchangeShopWindow.prefab"; 
  public const  string UIMothersDayBossRankingRewardWindow= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardWindow.prefab"; 
  public const  string UIMothersDayBossTicketShopWindow= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossTicketShopWindow.prefab"; 
  public const  string UIMothersDayBossTicketShopItem= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossTicketShopItem.prefab"; 
  public const  string UIMothersDayBossExchangeShopItem= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossExchangeShopItem.prefab"; 
  public const  string UIMothersDayBossRankingRewardTab= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardTab.prefab"; 
  public const  string UIMothersDayBossRankingRewardContent= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardContent.prefab"; 
  public const  string UIMothersDayBossRankingRewardContentItem= "Assets/ResBundles/Prefabs/UI/WorldBoss/MothersDay/UIMothersDayBossRankingRewardContentItem.prefab"; 
  #endregion
  #endregion
  #region 新版监工玩法-升级界面
  public const string UISupervisorLevelUp = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorLevelUp.prefab";
  /// <summary>
  /// The identifier and the file name both read Supervison. The string matches the file as named,
  /// and its siblings in LevelUp are spelled Supervisor.
  /// </summary>
  public const string UISupervisonLevelUpSkillSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisonLevelUpSkillSlot.prefab";
  public const string UISupervisorLevelUpAttribute = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorLevelUpAttribute.prefab";
  #endregion
  #region 新版监工玩法-觉醒界面
  public const string UISupervisorStars = "Assets/ResBundles/Prefabs/UI/Supervisor/StarUp/UISupervisorStars.prefab";
  public const string UISupervisorStarUp = "Assets/ResBundles/Prefabs/UI/Supervisor/StarUp/UISupervisorStarUp.prefab";
  public const string UISupervisorStarUpAttribute = "Assets/ResBundles/Prefabs/UI/Supervisor/StarUp/UISupervisorStarUpAttribute.prefab";
  #endregion
  #region 新版监工玩法-监工升级预览窗口
  public const string  UISupervisorLevelUpWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorLevelUpWindow.prefab";
  #endregion
  #region 新版监工玩法-仓库界面
  public const string UISupervisorInventorySlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Inventory/UISupervisorInventorySlot.prefab";
  #endregion
  #region 新版监工玩法-商店界面
  public const string UISupervisorStore = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorStore.prefab";
  public const string UISupervisorRateUpSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorRateUpSlot.prefab";
  public const string UISupervisorCharacterDetailsWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorCharacterDetailsWindow.prefab";
  /// <summary>
  /// Differs from UISupervisorRateUpSlot, two lines up, only in the case of the U in RateUp, both
  /// in the identifier and in the file name. The values are unequal under ordinal comparison, so
  /// the two members select different paths.
  /// </summary>
  public const string UISupervisorRateupSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorRateupSlot.prefab";
  public const string UISupervisorCommonDrawInfoWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorCommonDrawInfoWindow.prefab";
  public const string UISupervisorSuperDrawInfoWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorSuperDrawInfoWindow.prefab";
  public const string UISupervisorCumulativeRewardSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorCumulativeRewardSlot.prefab";
  public const string UISupervisorDrawSelectWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorDrawSelectWindow.prefab";
  /// <summary>
  /// Declared inside the store region, but its path is in Supervisor/StarUp with the other star-up
  /// prefabs.
  /// </summary>
  public const string UISupervisorStarUpWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/StarUp/UISupervisorStarUpWindow.prefab";
  public const string UIMainSupervisorItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UIMainSupervisorItem.prefab";
  public const string UISupervisorLotteryResultsWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorLotteryResultsWindow.prefab";
  /// <summary>
  /// Though named like the store page items, this one lives under Supervisor/Store and not in
  /// Store/StorePages with the other page items.
  /// </summary>
  public const string  UIStoreSupervisorPageItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UIStoreSupervisorPageItem.prefab";
  public const string UISupervisorRateUpWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorRateUpWindow.prefab";
  public const string UISupervisorItemCost = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorItemCost.prefab";
  #endregion
  #region 新版监工玩法-其他
  public const string UISupervisorLevelUpIconAttribute = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorLevelUpIconAttribute.prefab";
  public const string UISupervisorSkillTips = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorSkillTips.prefab";
  public const string UISupervisorSkillUpAttribute = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorSkillUpAttribute.prefab";
  public const string UISupervisorInventoryWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Inventory/UISupervisorInventoryWindow.prefab";
  public const string UISupervisorInventoryInfoWindow ="Assets/ResBundles/Prefabs/UI/Supervisor/Inventory/UISupervisorInventoryInfoWindow.prefab";
  public const string UISupervisorStarUpSkillAttribute = "Assets/ResBundles/Prefabs/UI/Supervisor/StarUp/UISupervisorStarUpSkillAttribute.prefab";
  public const string UISupervisoPackItemSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisoPackItemSlot.prefab";
  public const string UISupervisorPiecePackWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisorPiecePackWindow.prefab";
  public const string UISupervisorPropPackWindow  ="Assets/ResBundles/Prefabs/UI/Supervisor/PropPack/UISupervisorPropPackWindow.prefab";
  public const string UISupervisorGrowthItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Growth/UISupervisorGrowthItem.prefab";
  /// <summary>
  /// UISupervisoPackItemSlot, a few lines above, names a different file in the same PiecePack
  /// folder; the two names differ only by the r in Supervisor.
  /// </summary>
  public const string UISupervisorPackItemSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/PiecePack/UISupervisorPackItemSlot.prefab";
  public const string UIMainSupervisorDrawPackEntry = "Assets/ResBundles/Prefabs/UI/MainWindow/UIMainSupervisorDrawPackEntry.prefab";
  public const string UISupervisorGrowthWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Growth/UISupervisorGrowthWindow.prefab";
  /// <summary>
  /// Placed among the supervisor entries, but the path is in the BattlePass folder, next to
  /// UIBattlePassWindow and the other pass windows.
  /// </summary>
  public const string UIBattlePassContent = "Assets/ResBundles/Prefabs/UI/BattlePass/UIBattlePassContent.prefab";
  public const string UISupervisorPassContent = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassContent.prefab";
  
  /// <summary>
  /// UISupervisorPassRewardItem, a few lines down, is a different file in the same Supervisor/Pass
  /// folder. This name reads SuperPassPass, and the two must not be swapped.
  /// </summary>
  public const string UISuperPassPassRewardItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISuperPassPassRewardItem.prefab";
  public const string UISupervisorTabEnum = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorTabEnum.prefab";
  public const string UISupervisorPassTabEnum = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassTabEnum.prefab";
  public const string SupervisorStateItem = "Assets/ResBundles/Prefabs/AutoFollow/SupervisorStateItem.prefab";
  public const string UISupervisorPassRewardItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassRewardItem.prefab";
  public const string UISupervisorPassRewardSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassRewardSlot.prefab";
  public const string UISupervisorPassTaskWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassTaskWindow.prefab";
  public const string UISupervisorPassTaskItem = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassTaskItem.prefab";
  public const string UISupervisorPassExpiredWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassExpiredWindow.prefab";
  public const string UISupervisorPassExpiredSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Pass/UISupervisorPassExpiredSlot.prefab";
  public const string UISupervisorLotteryResultSlot = "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UISupervisorLotteryResultSlot.prefab";
  public const string UISupervisorLevelUpPropNotEnoughWindow = "Assets/ResBundles/Prefabs/UI/Supervisor/LevelUp/UISupervisorLevelUpPropNotEnoughWindow.prefab";
  public const string UITopPropPoolWindow = "Assets/ResBundles/Prefabs/UI/TopWindow/UITopPropPoolWindow.prefab";
  #endregion

}
