/*
 * Drives the gear-building panel: it shows the selected blueprint, the props it needs and the
 * result slot, colours the build button by whether the props suffice, and starts manual or
 * automatic builds. SetSelectPrint is the one refresh path; it stores the print, then redraws the
 * print item, the prop slots, the result item and the build button, in that order. Prop slots are
 * created on demand and kept, with extras hidden rather than destroyed. The isPlayingAnim flag is
 * shared by manual builds and auto-build animations. Blueprint events raised elsewhere call back
 * into UpdateSelectPrint and the auto-button refresh methods.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIBuildGearBuildItem : UIElement
{
    [UIViewBinding]
    private uiUIBuildGearBuildItem ui;

    /// <summary>
    /// Set by the owning window and invoked, if set, before switching the main tab to Explore, so
    /// the window closes first.
    /// </summary>
    public System.Action closeInvoker;
    
    private UIBuildGearNeedPrintItem needPrintItem = new UIBuildGearNeedPrintItem();
    private UIBuildGearResultItem resultItem = new UIBuildGearResultItem();
    private List<UIBuildGearNeedPropItem> needPropItems = new List<UIBuildGearNeedPropItem>();
    /// <summary>
    /// One empty prop slot exists from OnAwake, so the empty view always has a placeholder to show.
    /// </summary>
    private const int NeedPropItemDefaultCount = 1;
    
    /// <summary>
    /// Null means no blueprint is selected; each Update method checks it to choose the empty view.
    /// </summary>
    private PrintInfo? selectPrint = null;
    /// <summary>
    /// True from the start of a build animation until the result item's completion callback; while
    /// true, BtnBuild returns at once.
    /// </summary>
    private bool isPlayingAnim = false;
    private const string AnimName_Idle = "idle";
    private const string AnimName_Start = "start";
    /// <summary>
    /// Recomputed on each read from the full blueprint list; with zero blueprints the build button
    /// is swapped for NoBPBtnGroup.
    /// </summary>
    private bool IsNoBlueprint => GameEntity.DataCtrl.Blueprint.GetAllBlueprints().Length == 0;
    private bool IsAutoBuilding => GameEntity.Blueprint.IsAutoBuilding;

    /// <summary>
    /// Child items are awaited before any listener is attached, and the background spine loops the
    /// idle animation on track 0.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        await needPrintItem.Awake(ui.UIBuildGearNeedPrintItem.gameObject);
        await resultItem.Awake(ui.UIBuildGearResultItem.gameObject);
        await CreateNeedPropItems(NeedPropItemDefaultCount);
        ui.BtnBuild.AddListener(BtnBuild);
        ui.spineBg.Play(AnimName_Idle, 0,true);
        ui.Btngain.AddListener(OnClickBtnGain);
        ui.BtnBuy.AddListener(OnClickBtnBuy);
        ui.AutoBuildBtn.AddListener(OnClickAutoBuildBtn);
    }

    protected override void OnDestroy()
    {
        needPrintItem.Destroy();
        resultItem.Destroy();
        ClearBuildNeedPropItems();
    }

    /// <summary>
    /// Appends needCount new slots, each created under the prop background from the prefab and
    /// reset to its empty view; with a count of zero or less nothing is created.
    /// </summary>
    private async ETTask CreateNeedPropItems(int needCount)
    {
        for (var i = 0; i < needCount; i++)
        {
            var element = await GameEntity.UICtrl.CreateElement<UIBuildGearNeedPropItem>(ui.BuildNeedBg_Image.transform,"Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIBuildGearNeedPropItem.prefab");
            element.InitEmptyView();
            needPropItems.Add(element);
        }
    }

    private void ClearBuildNeedPropItems()
    {
        foreach (var element in needPropItems)
        {
            element.Destroy();
        }
        needPropItems.Clear();
    }
    
    /// <summary>
    /// A null uid clears the panel; otherwise the looked-up info is passed to SetSelectPrint.
    /// </summary>
    public void UpdateSelectPrint()
    {
        var uid = GameEntity.DataCtrl.Blueprint.GetCurSelectedPrintUid();
        if (uid == null)
        {
            SetSelectPrint(null);
            return;
        }
        GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(uid.Value, out var info);
        SetSelectPrint(info);
    }

    public void SetSelectPrint(PrintInfo? print)
    {
        selectPrint = print;
        UpdatePrintItem();
        UpdatePropItems();
        UpdateResultItem();
        UpdateBuildBtn();
    }

    private void UpdatePrintItem()
    {
        if (selectPrint == null)
        {
            needPrintItem.InitEmptyView();
            return;
        }
        needPrintItem.InitView(selectPrint.Value);
    }

    private void UpdatePropItems()
    {
        // Not awaited, so SetSelectPrint goes on to the result item and the build button while new
        // slots may still be loading.
        UpdatePropItemsAsync().Coroutine();
    }

    private async ETTask UpdatePropItemsAsync()
    {
        // With no print, only the first slot stays visible, showing the empty placeholder, and
        // every later slot is hidden.
        if (selectPrint == null)
        {
            for (var i = 0; i < needPropItems.Count; i++)
            {
                var needPropItem = needPropItems[i];
                if (i == 0)
                {
                    needPropItem.SetActivatedState(true);
                    needPropItem.InitEmptyView();
                }
                else
                {
                    needPropItem.SetActivatedState(false);
                }
            }
            return;
        }
        var needProps = BlueprintCfgHelper.GetPrintBuildNeedProps(selectPrint.Value);
        if (needProps.Length > needPropItems.Count)	//本该需要的道具栏位多于已创建的栏位时，进行补充。
        {
            // Example: three needed props and one existing slot create two more, giving three
            // slots.
            var differenceCount = needProps.Length - needPropItems.Count;
            await CreateNeedPropItems(differenceCount);
        }

        // Slots beyond the needed count are hidden, not destroyed, so a later print with more
        // props reuses them; two needed props with three slots show slots 0 and 1 and hide slot 2.
        for (var i = 0; i < needPropItems.Count; i++)
        {
            var needPropItem = needPropItems[i];
            //根据本次需要的数目进行显示或隐藏
            if (i >= needProps.Length)
            {
                needPropItem.SetActivatedState(false);
                continue;
            }
            var needProp = needProps[i];
            needPropItem.SetActivatedState(true);
            needPropItem.InitView(needProp.AwardPropID, needProp.AwardPropCount);
        }
    }

    private void UpdateResultItem()
    {
        if (selectPrint == null)
        {
            resultItem.InitEmptyView();
            return;
        }
        resultItem.InitView(selectPrint.Value);
    }

    private void UpdateBuildBtn()
    {
        var text2DOutline = ui.txtBuild.GetComponent<Text2DOutline>();
        // No selection or a missing prop gives the first pair of label colours; otherwise the
        // second pair is used.
        if (selectPrint == null || !BlueprintCfgHelper.IsPropEnoughBuildGear(selectPrint.Value, out var notEnoughPropID))
        {
            text2DOutline.OutlineColor = ColorUtils.HexToColor("661D1B");
            ui.txtBuild.color = ColorUtils.HexToColor("FF5050");
        }
        else
        {
            text2DOutline.OutlineColor = ColorUtils.HexToColor("603611");
            ui.txtBuild.color = Color.white;
        }
        // Button visibility ignores the selection and depends only on whether any blueprint
        // exists.
        ui.BtnBuild.SetActive(!IsNoBlueprint);
        ui.NoBPBtnGroup.SetActive(IsNoBlueprint);
    }

    /// <summary>
    /// Updates the auto button's visibility, sprite, text colours and label, and the spinning icon.
    /// </summary>
    private void RefreshAutoBtnStyle(bool isAuto)
    {
        RefreshAutoBtnState(isAuto);	//刷新按钮存在状态
        ui.AutoBuildBtn.GetComponent<Image>().SetSpritePath(isAuto ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn4.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn2.png");
        //刷新文字样式
        var text2DOutline = ui.autoBuldText.GetComponent<Text2DOutline>();
        // Stops any earlier rotation so that repeated refreshes do not stack endless tweens.
        ui.autoImg.transform.DOKill();
        if (isAuto)
        {
            text2DOutline.OutlineColor = ColorUtils.HexToColor("661D1B");
            ui.autoBuldText.color = ColorUtils.HexToColor("FF5050");
            //加载动画
            ui.autoImg.color = Color.white;
            // A relative -360 degree turn every 2 seconds, with linear ease and infinite restart
            // loops, gives a steady spin until it is killed.
            ui.autoImg.transform.DORotate(new Vector3(0,0,-360), 2).SetRelative().SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
            ui.autoBuldText.SetTextID("UIExploreWindow_4");
        }
        else
        {
            text2DOutline.OutlineColor = ColorUtils.HexToColor("603611");
            ui.autoBuldText.color = Color.white;
            ui.autoImg.color = ColorUtils.HexToColor("C67C1B");
            // Resets the angle left behind by the killed tween.
            ui.autoImg.transform.localEulerAngles = Vector3.zero;
            ui.autoBuldText.SetTextID("UIAutoForgeWindow_6");
        }
    }

    /// <summary>
    /// While auto-building, the button is always shown; otherwise it is hidden when nothing is
    /// selected and shown only when the selected blueprint has BlueprintId 1.
    /// </summary>
    private void RefreshAutoBtnState(bool isAutoing)
    {
        if (!isAutoing)
        {
            var uid = GameEntity.DataCtrl.Blueprint.GetCurSelectedPrintUid();
            if (uid == null)
            {
                ui.AutoBuildBtn.SetActive(false);
            }
            else
            {
                GameEntity.DataCtrl.Blueprint.TryGetBlueprintInfo(uid.Value, out var info);
                bool isCheapPrint = info.BlueprintId == 1;
                ui.AutoBuildBtn.SetActive(isCheapPrint);
            }
        }
        else
        {
            ui.AutoBuildBtn.SetActive(true);
        }
    }

    public void CheckAutoBuildResult()
    {
        // A positive stored uid means an auto-built gear is waiting; the selection is cleared and
        // the forge window opens for it, and its callback stops the pause and stores -1, so later
        // calls return early.
        int gearUid = GameEntity.DataCtrl.Blueprint.GetAutoBuildGearUid();
        if(gearUid <= 0)
            return;
        GameEntity.Blueprint.SetCurSelectedPrint(null);
        GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUid, out var gearInfo);
        GameEntity.UICtrl.OpenWindow<UIBlueprintGearForgeWindow>(win => win.InitView(gearInfo, true, () =>
        {
            //手动完成后，重置自动锻造记录
            GameEntity.Blueprint.TryStopPause();
            GameEntity.DataCtrl.Blueprint.SetAutoBuildGearUid(-1);
        }));
    }

    private void BtnBuild()
    {
        // Checks run in order: animation in progress, no selection (tip), missing props, full gear
        // storage; only after all of them pass is the build requested.
        if (isPlayingAnim)
        {
            return;
        }

        if (selectPrint == null)
        {
            GameEntity.TipCtrl.Tip("Tips_25");
            return;
        }
        if (!BlueprintCfgHelper.IsPropEnoughBuildGear(selectPrint.Value, out var notEnoughPropID))
        {
            // For prop 301 the required amount is read from the print's need list and passed to
            // the new window, and needCount stays 0 if the list lacks it; any other missing prop
            // opens a window built from the print itself.
            if (notEnoughPropID == 301)
            {
                double needCount = 0;
                var needProp = BlueprintCfgHelper.GetPrintBuildNeedProps(selectPrint.Value);
                foreach (var p in needProp)
                {
                    if (p.AwardPropID == 301)
                    {
                        needCount = p.AwardPropCount;
                        break;
                    }
                }
                GameEntity.UICtrl.OpenWindow<UIGearNotEnoughNewWindow>(win => win.InitView(notEnoughPropID,needCount));
                return;
            }
            GameEntity.UICtrl.OpenWindow<UIGearNotEnoughWindow>(win => win.InitView(selectPrint.Value));
            return;
        }

        // Returns true when storage is full and opens its own tip window in that case.
        if (GameEntity.Blueprint.CheckGearIsFullAndOpenTipWindow())
            return;

        // Receives the explosion flag and the new gear's uid. If the gear's income beats the
        // dressed one, every child item animates and the forge window opens after the result
        // animation ends; otherwise it opens straight away.
        Action<bool, int> buildFinishCallback = (isExplosion, gearUid) =>
        {
            GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUid, out var gearInfo);
            if (BlueprintCfgHelper.IsGearIncomeHigherThanDressed(gearInfo))
            {
                isPlayingAnim = true;
                needPrintItem.PlayBuildAnim();
                foreach (var element in needPropItems)
                {
                    element.PlayBuildAnim();
                }
                resultItem.PlayBuildAnim(isExplosion, gearUid,() =>
                {
                    ShowBuildGearAnim(gearUid);
                    isPlayingAnim = false;
                });
            }
            else
            {
                ShowBuildGearAnim(gearUid);
            }
        };

        GameEntity.Blueprint.BuildGearByBlueprint(selectPrint.Value.UniqueId, buildFinishCallback);
    }

    /// <summary>
    /// Opens the forge window and then raises Blueprint_Gear_Build, which OnGearBuild below
    /// handles.
    /// </summary>
    private static void ShowBuildGearAnim(int gearUid)
    {
        GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUid, out var gearInfo);
        GameEntity.UICtrl.OpenWindow<UIBlueprintGearForgeWindow>(win => win.InitView(gearInfo, false, null));
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Build, gearUid));
    }

    private void OnClickBtnGain()	//前往獲取图纸
    {
        // A locked Explore tab only shows a tip; otherwise the window closes and the tab switches
        // when needed, and the finger hint plays if the explore window is open.
        if (!MainTabCfgHelper.IsTabUnlock(MainTabEnum.Explore))
        {
            GameEntity.TipCtrl.TabLockTip(MainTabEnum.Explore);
            return;
        }

        if (!GameEntity.MainTab.CurrentTab.Equals(MainTabEnum.Explore))
        {
            closeInvoker?.Invoke();
            GameEntity.MainTab.SetTab(MainTabEnum.Explore);
        }
        GameEntity.UICtrl.GetOpenWindow<UIExploreWindow>()?.PlayBattleFinger();
    }

    private void OnClickBtnBuy()
    {
        GameEntity.Store.JumpToShop(StoreProductEnum.ws_chest_1);
    }

    private void OnClickAutoBuildBtn()
    {
        // Stops a running auto-build; when stopped, it starts directly only if the
        // TK_AUTONEWBUILDGEAR timer exists, and otherwise opens UIAutoBuildGearNewWindow.
        if(IsAutoBuilding)
            GameEntity.Blueprint.TryStopAutoBuild();
        else
        {
            if (GameEntity.TimerCtrl.ExistTimer(TimerKeys.TK_AUTONEWBUILDGEAR))
            {
                GameEntity.Blueprint.TryStartAutoBuild();
            }
            else
            {
                GameEntity.UICtrl.OpenWindow<UIAutoBuildGearNewWindow>();
            }
        }
    }
    
    /// <summary>
    /// Plays the same child animations as a manual build. The forge window opens and the build
    /// event fires only when the gear meets the target quality settings, and isPlayingAnim is
    /// cleared in either case when the result animation ends.
    /// </summary>
    public void AutoBuildShowAnim(bool isExplosion, int gearUid)
    {
        if(!GameEntity.UICtrl.HasOpen<UIBuildGearWindow>())
            return;
        GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUid, out var gearInfo);
        var isMeet = BlueprintCfgHelper.CheckGearMeetTarget(gearInfo, GameEntity.Blueprint.TragetQuality, GameEntity.Blueprint.NeedBoth);
        isPlayingAnim = true;
        needPrintItem.PlayBuildAnim();
        foreach (var element in needPropItems)
        {
            element.PlayBuildAnim();
        }
        resultItem.PlayBuildAnim(isExplosion, gearUid,() =>
        {
            if (isMeet)
            {
                GameEntity.UICtrl.OpenWindow<UIBlueprintGearForgeWindow>(win => win.InitView(gearInfo, true, () =>
                {
                    //手动完成后，重置自动锻造记录
                    GameEntity.Blueprint.TryStopPause();
                    GameEntity.DataCtrl.Blueprint.SetAutoBuildGearUid(-1);
                }));
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Blueprint_Gear_Build, gearUid));
            }
            isPlayingAnim = false;
        });
    }

    #region EventBinding
    [EventBinding(GameEventDefines.Blueprint_Gear_Build)]
    private void OnGearBuild(BaseEventArgs args)
    {
        // The selection is kept during auto-building; otherwise it is cleared after each build.
        if (GameEntity.Blueprint.IsAutoBuilding)
            return; 
        GameEntity.Blueprint.SetCurSelectedPrint(null);
    }

    [EventBinding(GameEventDefines.Blueprint_CurSelectPrintInfoWithCount_Change)]
    private void OnCurSelectPrintInfoWithCountChange(BaseEventArgs args)
    {
        UpdateSelectPrint();
        RefreshAutoBtnStyle(IsAutoBuilding);
    }

    [EventBinding(GameEventDefines.Blueprint_GearNotEnough_BuyInDimaond)]
    private void OnBuyBlueprintPropByDimaond(BaseEventArgs args)
    {
        // Reruns every BtnBuild check after a diamond purchase, so the build goes ahead if the
        // props now suffice.
        BtnBuild();
    }
    
    [EventBinding(GameEventDefines.Event_GearMaterialNumChanged)]
    private void OnBuyGift(BaseEventArgs args)
    {
        UpdateSelectPrint();
    }

    [EventBinding(GameEventDefines.Blueprint_AutoBuild_Start)]
    private void OnStartAutoBuildGear(BaseEventArgs args)
    {
        RefreshAutoBtnStyle(true);
    }
    
    [EventBinding(GameEventDefines.Blueprint_AutoBuild_Stop)]
    private void OnStopAutoBuildGear(BaseEventArgs args)
    {
        RefreshAutoBtnStyle(false);
        RefreshAutoBtnState(false);
    }
    
    [EventBinding(GameEventDefines.Blueprint_AutoBuild_StartOne)]
    private void OnOneGearAutoBuild(BaseEventArgs args)
    {
        // Other argument types and an inactive panel are ignored; param1 is the explosion flag and
        // param2 the gear uid.
        if (args is EventArgsTwo<bool,int> eventArgs)
        {
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }
            AutoBuildShowAnim(eventArgs.param1, eventArgs.param2);
        }
    }
    #endregion
}
