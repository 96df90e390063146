// Guide ids read from Data_Guide / guide group ids. The values follow the order the callers
// handle them in: GuideDataExtend numbers actions after the plain 0-9 ones from 1001 (its log names
// CamMoveToAutomaticManager as 1005), and focus objects from None = 0.

/// <summary>Data_Guide.ObjectGuide values that GuideDataExtend.GetFocusObjectByPath finds in code.</summary>
public enum GuideGameObjectEnum
{
    None = 0,
    ManufacturingBluePrintButton = 1,
    Manufacturing1ElementTower = 2,
    ArenaFirstItemObject = 3,
    UpgradeItemTechnology1 = 4,
    AutomaticItemObject = 5,
    ManagerDirectoryUpgradeItem = 6,
    SlotMachineMainWindowPullRod = 7,
    Slot1Device = 8,
    FindExplore = 9,
    FindExploreCanCompleteButton = 10,
    FindCompleteChallenge = 11,
    LockArea1Device = 12,
    ManagerPointDeviceUpgradeButton = 13,
}

/// <summary>Guide action ids beyond the plain 0-9 ones (GuideDataExtend.DoAction).</summary>
public enum GuideActionEnum
{
    ShowExploreNewIcon = 1001,
    ReceiveLottery20Prop = 1002,
    CamMoveTo5thStage = 1003,
    ExploreChestInteractable = 1004,
    CamMoveToAutomaticManager = 1005,
    TipFingerWorld = 1006,
    NPCStartTalking = 1007,
    CloseUIPetBoxWindow = 1008,
}

/// <summary>
/// Guide groups of story node 1-6 (GuideGroupEnum.Story1_6_1/_2): the emoji step first, then the
/// group whose completion ends the node, as Node1_4/1_5 check their last step (1042, 1052).
/// </summary>
public enum GuideGroup
{
    Node1_6_AddEmoji = 1061,
    Node1_6 = 1062,
}

/// <summary>Guide group ids passed as plain ints.</summary>
public static class GuideNodeGroup
{
    /// <summary>The equipment-making (print) group, GuideGroupEnum.Print.</summary>
    public const int MakeEquipment = (int)GuideGroupEnum.Print;
}

/// <summary>Task-group ids for UIGuideUnlockSystemWindow.InitView (node 1-3 passes 103).</summary>
public static class UnlockSystemEnum
{
    public const int StorySubMenu1_4 = 104;
    public const int StorySubMenu1_5 = 105;
}
