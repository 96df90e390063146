/*
 * Lets the player pick one role or supervisor from a list filtered by the quality of a skin pack
 * or supervisor box prop, then spends that prop and grants one piece of the chosen entry. InitView
 * picks the id list by prop type and sizes the circular scroll view, which calls OnScrollViewInit
 * for each cell it binds. Each cell gets a detail item that is created once per GameObject and
 * cached. Clicks toggle selectedRoleId, restyle the claim button and broadcast
 * "Skin_SelectedPackChanged". InitView relies on scrollView, so it must run after OnAwake.
 */
using System.Collections.Generic;
using UnityEngine;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;

[UIWindowConfigBinding(253)]
public class UISkinPackSelectWindow : UIWindow
{
    [UIViewBinding] private uiUISkinPackSelectWindow ui;

    /// <summary>
    /// Keyed by the cell GameObject, so a recycled cell reuses its detail item instead of awaking a
    /// new one; OnDestroy destroys and clears every cached item.
    /// </summary>
    private readonly Dictionary<GameObject, UISkinPackDetailItem> skinPackDetailItemDict = new();
    private CircularScrollView.UICircularScrollView scrollView;

    private GamePropsTypeEnum propType;
    private List<int> itemConfigIdList = new();
    private int currentPropId;

    /// <summary>
    /// A value of -1 means nothing is selected: RefreshView shows the grey claim style and
    /// OnClickClaim does nothing.
    /// </summary>
    private int selectedRoleId = -1;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.ClaimButton.AddListener(OnClickClaim);
        scrollView = ui.ScrollArea.GetComponent<CircularScrollView.UICircularScrollView>();
        scrollView.Init(OnScrollViewInit);
    }

    protected override void OnDestroy()
    {
        skinPackDetailItemDict.Values.ForEach(e => e.Destroy());
        skinPackDetailItemDict.Clear();
    }

    public void InitView(int propId)
    {
        selectedRoleId = -1;
        currentPropId = propId;
        propType = GamePropCfgHelper.GetPropType(propId);

        // Any other prop type leaves itemConfigIdList as it was, either empty or the previous
        // call's list.
        switch (propType)
        {
            case GamePropsTypeEnum.SkinPack:
                itemConfigIdList = PlayerCfgHelper.GetRoleIdListByQuality(GamePropCfgHelper.GetSkinPackDetailCfgByPropId(propId).Quality);
                break;
            case GamePropsTypeEnum.SupervisorBox:
                itemConfigIdList = SupervisorConfigHelper.GetSupervisorIdListByQuality(GamePropCfgHelper.GetSupervisorBoxDetailCfgByPropId(propId).Quality);
                break;
        }

        // The list length becomes the cell count. OnScrollViewInit indexes with number - 1, so
        // cell numbers start at 1.
        scrollView.ShowList(itemConfigIdList.Count);
        RefreshView();
    }

    private void RefreshView()
    {
        if (selectedRoleId == -1)
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.ClaimButton.transform.GetChild(0).GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("494949");
        }
        else
        {
            ui.ClaimButton.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ClaimButton.transform.GetChild(0).GetComponent<Text2DOutline>().OutlineColor = ColorUtils.HexToColor("23672A");
        }
    }

    private void OnScrollViewInit(GameObject go, int number)
    {
        // The local async function lets the scroll callback stay synchronous while the first bind
        // of a cell awaits the item's Awake. Coroutine() starts it without waiting.
        async ETTask InitItem()
        {
            if (!skinPackDetailItemDict.TryGetValue(go, out var skinPackDetailItem))
            {
                skinPackDetailItem = new UISkinPackDetailItem();
                await skinPackDetailItem.Awake(go);
                skinPackDetailItemDict.Add(go, skinPackDetailItem);
            }

            skinPackDetailItem.InitView(propType, itemConfigIdList[number - 1], OnClick);
            // The current selection is broadcast again after every bind, including -1 when nothing
            // is chosen.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Skin_SelectedPackChanged", selectedRoleId));
        }

        InitItem().Coroutine();
    }

    private void OnClick(int roleId)
    {
        // Clicking the selected id again clears it. With 5 selected, clicking 5 gives -1 and
        // clicking 7 gives 7.
        selectedRoleId = selectedRoleId == roleId ? -1 : roleId;
        RefreshView();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Skin_SelectedPackChanged", selectedRoleId));
    }

    private void OnClickClaim()
    {
        if (selectedRoleId == -1)
            return;

        // Nothing is granted and the window stays open unless one unit of the prop is actually
        // spent.
        if (!GameEntity.BackpackCtrl.CostProps(currentPropId, 1))
            return;

        ToCloseWindow();
        switch (propType)
        {
            case GamePropsTypeEnum.SkinPack:
                GameEntity.UICtrl.OpenWindow<UIOpenSkinPackWindow>(win => win.InitView(selectedRoleId));
                GameEntity.BackpackCtrl.AddProps(PlayerCfgHelper.GetRoleCfg(selectedRoleId).PiecePropId, 1);
                break;
            case GamePropsTypeEnum.SupervisorBox:
                var info = GamePropCfgHelper.GetChestSpineCfgByPropId(currentPropId);
                // isNew and originCount are read before TryAddPiece changes ownership and counts,
                // so the results window gets the state from before the grant.
                var isNew = !GameEntity.DataCtrl.Supervisor.HasSupervisor(selectedRoleId);
                var piecePropId = SupervisorConfigHelper.GetSupervisorConfigById(selectedRoleId).PiecePropId;
                var originCount = GameEntity.BackpackCtrl.GetPropsCount(piecePropId);
                GameEntity.Supervisor.TryAddPiece(selectedRoleId, 1, out var hasRemain);
                GameEntity.UICtrl.OpenWindow<UISupervisorLotteryResultsWindow>(win =>
                {
                    win.RefreshWindowWithAnim(selectedRoleId, isNew, originCount, info.Item2);
                    win.SetConvertToOthers(hasRemain);
                });

                break;
        }
    }
}
