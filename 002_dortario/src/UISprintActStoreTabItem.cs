/*
 * Drives one tab button in the sprint activity store. The owning window sets the tab's label and
 * type, toggles its selection, and receives clicks and selections through two callbacks. The
 * selection state decides which of the two prefab halves shows, whether the red dot can appear and
 * whether the rank badge shows. The rank badge is also refreshed whenever the rank score event
 * fires.
 */
using ET;
using Dortario.Framework;
using System;

public partial class UISprintActStoreTabItem : UIElement
{
    private bool isSelect;//是否选中
    private SprintActTabType type;

    /// <summary>
    /// Both are set by the owner: clickCB fires on every press of the unselected button, and
    /// selectCB fires only when SetTabSelect turns the tab on.
    /// </summary>
    public Action clickCB, selectCB;

    protected override async ETTask OnAwake()
    {
        ui.unselectTabBtn.AddListener(OnClickBtn);
    }

    protected override void OnDestroy()
    {
    }

    public void SetTab(string tabText, SprintActTabType type)
    {
        this.type = type;
        ui.tabName1.SetText(tabText);
        ui.tabName2.SetText(tabText);

        RefreshRankNode();
        // Only gift tabs restyle the unselected half; other types keep the prefab's sprite and
        // colours.
        if (type == SprintActTabType.gift)
        {
            ui.unselectTabBtn.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/SprintAct/Img_SprintEVNT_Tab3.png");
            ui.tabName2.SetColor(ColorUtils.HexToColor("E0D8FF"));
            ui.tabName2.GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("483182");
        }
    }

    private void RefreshRankNode()
    {
        if (!GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out SprintAct sprintAct))
        {
            ui.rankListNode.SetActive(false);
            return;
        }

        // The badge needs all three conditions. For example, a cached rank of 3 on an unselected
        // rankList tab shows "#3", while a rank of 0 hides the badge.
        bool isActive = type == SprintActTabType.rankList && !isSelect && sprintAct.myRankCache > 0;
        ui.rankListNode.SetActive(isActive);
        if (isActive)
        {
            ui.rankText.SetText($"#{sprintAct.myRankCache}");
        }
    }

    /// <summary>
    /// 设置页签是否选中
    /// </summary>
    public void SetTabSelect(bool isSelect)
    {
        this.isSelect = isSelect;

        ui.selectTab.SetActive(isSelect);
        ui.unselectTab.SetActive(!isSelect);
        RefreshRankNode();
        if (isSelect)
        {
            selectCB?.Invoke();
        }
    }

    public void OnClickBtn()
    {
        clickCB?.Invoke();
    }

    public void InvertTabSelect()
    {
        SetTabSelect(!isSelect);
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    public void RefreshRedDot(SprintAct sprintAct)
    {
        // A selected tab never shows a red dot, whatever the activity data says.
        if (isSelect)
        {
            ui.redDot.SetActive(false);
            return;
        }
        switch (type)
        {
            case SprintActTabType.gift:
                {
                    ui.redDot.SetActive(SprintActCfgHelper.IsFreeGiftCanReceive(sprintAct));
                }
                break;
            case SprintActTabType.convert:
                {
                    ui.redDot.SetActive(SprintActCfgHelper.IsAnyConvertItemCanReceive(sprintAct));
                }
                break;
            case SprintActTabType.task:
                {
                    ui.redDot.SetActive(SprintActCfgHelper.IsAnyTaskCanGetReward(sprintAct));
                }
                break;
            // Covers rankList and any other unlisted type, none of which has a red-dot rule.
            default:
                ui.redDot.SetActive(false);
                break;
        }
    }

    [EventBinding("SprintAct_RankScore_Distribute")]
    private void OnNeedRefreshRank(BaseEventArgs args)
    {
        RefreshRankNode();
    }
}
