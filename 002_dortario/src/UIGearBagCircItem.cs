/*
 * Renders one circular slot in a gear bag grid: a gear, a blueprint print, a gear material, a gear
 * fragment, or an empty placeholder. An Init method stores the data and the item type, then a
 * type-specific renderer toggles the shared child nodes and sets sprites and texts. UpdateUI picks
 * the renderer from ItemType, so callers can repaint after the data changes. Clicks go to a custom
 * callback when one is set, otherwise to a window or bubble tip for the item type, and isShowTip
 * can suppress both. Overlay markers (selected, dressed, new, up arrow, decomposed, progress) are
 * set independently through the public setters.
 */
using System;
using DG.Tweening;
using ET;
using Google.Protobuf;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

public class UIGearBagCircItem : UIElement
{
    #region Property

    /// <summary>
    /// Print views set this false; the gear, material and fragment Init methods set it back to true.
    /// </summary>
    private bool isShowTip = true;//是否显示tips，光点的时候，需要直接显示UIGearDetailWindow,不需要显示tips
    
    /// <summary>
    /// Tint for the shared item box background in print and material slots; gear and fragment slots
    /// reset it to white, so a reused item does not keep the tint.
    /// </summary>
    private static Color Color_BgPrintOrMaterial = ColorUtils.HexToColor("BDAB88");
    
    /// <summary>
    /// Every method here dereferences these view references, including OnAwake, so they must be
    /// bound before OnAwake runs.
    /// </summary>
    [UIViewBinding] private uiUIGearBagCircItem ui;

    /// <summary>
    /// When non-null, this replaces all default click handling in OnClick.
    /// </summary>
    private Action<UIGearBagCircItem> onClickAction;
    
    /// <summary>
    /// Reads the nullable GearInfo's Value, so it throws InvalidOperationException unless a gear
    /// has been assigned through InitView(GearInfo).
    /// </summary>
    public int UniqueId => GearInfo.Value.UniqueId;

    public GearInfo? GearInfo { get; private set; }

    public PrintInfoWithCount? PrintInfoWithCount { get; private set; }

    /// <summary>
    /// Set only by InitGearFragmentView; it drives the background, the piece config lookup and the
    /// composite window.
    /// </summary>
    public EquipQuality FragmentQuality { get; private set; }

    public int? GearMaterialPropId { get; private set; }
    
    public int? FragmentPropId { get; private set; }

    public UIGearBagCircItemType ItemType { get; private set; }

    /// <summary>
    /// Tween started by Shine, kept so StopShine can kill it when the item is repainted or emptied.
    /// </summary>
    private Tweener shineTweener;

    #endregion

    #region Init&Destroy

    /// <summary>
    /// Starts with every overlay hidden, so a new item shows no selection, dressed, progress, new,
    /// arrow or decomposed marker before an Init method runs.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        this.ui.Btn.AddListener(OnClick);
        this.ui.selected_Image.SetActive(false);
        SetSelected(false);
        SetDressed(false);
        SetProgressVisibility(false);
        SetNew(false);
        SetUp(false);
        SetDecomposed(false);
    }

    protected override void OnDestroy()
    {
    }

    #endregion
    
    #region API

    /// <summary>
    /// 自定义点击事件
    /// </summary>
    /// <param name="action"></param>
    public void SetOnClickAction(Action<UIGearBagCircItem> action)
    {
        this.onClickAction = action;
    }
    
    /// <summary>
    /// 设置装备圃
    /// </summary>
    /// <param name="gearInfo"></param>
    public void InitView(GearInfo gearInfo)
    {
        isShowTip = true;
        ItemType = UIGearBagCircItemType.Gear;
        GearInfo = gearInfo;
        UpdateUI();
    }

    /// <summary>
    /// 设置图纸圃 养成那里用
    /// </summary>
    /// <param name="printInfoWithCount"></param>
    public void InitGearByPrintView(PrintInfoWithCount printInfoWithCount)
    {
        isShowTip = false;
        ItemType = UIGearBagCircItemType.Print;
        PrintInfoWithCount = printInfoWithCount;
        // Calls the renderer directly rather than UpdateUI; a later UpdateUI call on this item
        // redraws it with the standard print layout instead.
        UpdateUI_GearByPrint();
    }

    /// <summary>
    /// 使用旧图标
    /// </summary>
    /// <param name="printInfoWithCount"></param>
    public void InitOldPrintView(PrintInfoWithCount printInfoWithCount)
    {
        isShowTip = false;
        ItemType = UIGearBagCircItemType.Print;
        PrintInfoWithCount = printInfoWithCount;
        // Passing true picks the old print background path, whereas UpdateUI draws the new one.
        UpdateUI_Print(true);
    }

    public void InitGearFragmentView(int propId)
    {
        isShowTip = true;
        FragmentPropId = propId;
        var propCfg = GamePropCfgHelper.GetPropCfgByID(propId);
        ItemType = UIGearBagCircItemType.GearFragment;
        // The fragment's quality comes from the first entry of the prop config's PropParams, cast
        // to EquipQuality; indexing [0] needs at least one parameter.
        FragmentQuality = (EquipQuality)propCfg.PropParams[0];
        UpdateUI();
    }

    /// <summary>
    /// 装备强化时需要的图纸圃
    /// </summary>
    /// <param name="printInfoWithCount"></param>
    public void InitView(PrintInfoWithCount printInfoWithCount)
    {
        ItemType = UIGearBagCircItemType.Print;
        PrintInfoWithCount = printInfoWithCount;
        UpdateUI();
    }

    /// <summary>
    /// 设置材料圃
    /// </summary>
    /// <param name="gearMaterialPropId"></param>
    public void InitView(int gearMaterialPropId)
    {
        isShowTip = true;
        ItemType = UIGearBagCircItemType.GearMaterial;
        GearMaterialPropId = gearMaterialPropId;
        UpdateUI();
    }

    /// <summary>
    /// 设置为空物品圃
    /// </summary>
    public void InitEmptyView()
    {
        GearInfo = null;
        PrintInfoWithCount = null;
        GearMaterialPropId = null;
        // Switching to NoNode hides every HasNode child, so the marker resets below only matter
        // the next time content is shown.
        ui.HasNode.SetActive(false);
        ui.NoNode.SetActive(true);
        SetSelected(false);
        SetDressed(false);
        SetNew(false);
        SetUp(false);
        StopShine();
    }
    
    #endregion
    
    #region private func

    public void UpdateUI()
    {
        // Any running shine is killed and its highlight hidden before repainting, so a refreshed
        // item never keeps flashing.
        StopShine();
        // The types are checked in turn and only the first match runs; an unlisted ItemType leaves
        // the view unchanged apart from the stopped shine.
        if (ItemType == UIGearBagCircItemType.Gear)
        {
            UpdateUI_Gear();
            return;
        }

        if (ItemType == UIGearBagCircItemType.Print)
        {
            UpdateUI_Print();
            return;
        }

        if (ItemType == UIGearBagCircItemType.GearMaterial)
        {
            UpdateUI_GearMaterial();
            return;
        }

        if (ItemType == UIGearBagCircItemType.GearFragment)
        {
            UpdateGearFragmentUI();
        }
    }

    private void UpdateUI_Gear()
    {
        ui.HasNode.SetActive(true);
        ui.NoNode.SetActive(false);
        ui.imgMinor.SetActive(false);
        ui.txtCount.SetActive(false);
        ui.txtLv.SetActive(true);
        SetProgressVisibility(false);
        // The displayed data comes from the blueprint store, looked up by UniqueId, not from the
        // stored GearInfo; if the gear is not found, the method stops after the node toggles and
        // leaves the previous background, icon and level text.
        if (!GameEntity.DataCtrl.Blueprint.TryGetGearInfo(UniqueId, out GearInfo info))
        {
            return;
        }
        var gearId = info.GearId;
        var bg = EquipQualityCfgHelper.GetQualityBgPath(info.Quality);
        ui.Bg.SetSpritePath(bg);
        ui.Bg.SetColor(Color.white);
        var gearCfg = BlueprintCfgHelper.GetGearCfg(gearId);
        var iconPath = gearCfg.IconPath();
        ui.imgMain.SetSpritePath(iconPath);
        ui.txtLv.SetText($"Lv.{info.Lv}");
    }

    private void UpdateUI_Print(bool useOldPrintBg = false)
    {
        ui.HasNode.SetActive(true);
        ui.NoNode.SetActive(false);
        ui.imgMinor.SetActive(true);
        SetProgressVisibility(false);
        // Print and material slots share one item box sprite tinted with Color_BgPrintOrMaterial;
        // the print's own background goes into imgMain and its icon into imgMinor on top of it.
        ui.Bg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png");
        ui.Bg.SetColor(Color_BgPrintOrMaterial);
        var printId = this.PrintInfoWithCount.Value.info.BlueprintId;
        var printType = BlueprintCfgHelper.GetPrintType(printId);
        var bgPath = useOldPrintBg ? BlueprintCfgHelper.GetOldPrintBgPath(printId) : BlueprintCfgHelper.GetPrintBgPath(printId);
        ui.imgMain.SetSpritePath(bgPath);
        var iconPath = BlueprintCfgHelper.GetPrintIconPath(printId);
        ui.imgMinor.SetSpritePath(iconPath);
        // Material-type prints show the owned count, other prints show the print level, and the
        // unused text is hidden.
        if (printType == BlueprintType.Material)
        {
            ui.txtCount.SetActive(true);
            ui.txtLv.SetActive(false);
            ui.txtCount.SetCurrencyCountText(this.PrintInfoWithCount.Value.count, "");
        }
        else
        {
            ui.txtCount.SetActive(false);
            ui.txtLv.SetActive(true);
            ui.txtLv.SetText($"Lv.{this.PrintInfoWithCount.Value.info.Lv}");
        }
    }

    private void UpdateUI_GearByPrint()
    {
        ui.HasNode.SetActive(true);
        ui.NoNode.SetActive(false);
        ui.imgMinor.SetActive(false);
        ui.txtCount.SetActive(false);
        ui.txtLv.SetActive(true);
        SetProgressVisibility(false);
        var quality = BlueprintCfgHelper.GetPrintQuality(this.PrintInfoWithCount.Value.info.BlueprintId, false);
        var bgPath = EquipQualityCfgHelper.GetQualityBgPath(quality);
        ui.Bg.SetSpritePath(bgPath);
        ui.Bg.SetColor(Color.white);
        var iconPath = BlueprintCfgHelper.GetPrintIconPath(this.PrintInfoWithCount.Value.info.BlueprintId);
        ui.imgMain.SetSpritePath(iconPath);
        ui.txtLv.SetText($"Lv.{this.PrintInfoWithCount.Value.info.Lv}");
    }

    private void UpdateUI_GearMaterial()
    {
        ui.HasNode.SetActive(true);
        ui.NoNode.SetActive(false);
        
        // Material slots always show a count and never a level, and they also clear the up, new
        // and dressed markers.
        ui.txtLv.SetActive(false);
        ui.txtCount.SetActive(true);
        
        
        ui.imgMinor.SetActive(false);
        
        SetUp(false);
        SetNew(false);
        SetDressed(false);
        SetProgressVisibility(false);

        ui.Bg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Explore/Common/Img_ItemBox0_2.png");
        ui.Bg.SetColor(Color_BgPrintOrMaterial);
        ui.imgMain.SetPropSprite((PropsIdEnum)GearMaterialPropId.Value);
        // The count is the live backpack quantity of this prop, so calling UpdateUI after the
        // backpack changes refreshes it.
        var count = GameEntity.BackpackCtrl.GetPropsCount(GearMaterialPropId.Value, true);
        ui.txtCount.SetCurrencyCountText(count,"");
    }
    
    
    private void UpdateGearFragmentUI()
    {
        ui.NoNode.SetActive(false);
        ui.HasNode.SetActive(true);
        ui.imgMinor.SetActive(false);
        ui.txtLv.SetActive(false);
        ui.txtCount.SetActive(false);
        // Fragment slots replace the count and level texts with the progress bar toward composing
        // a gear.
        SetProgressVisibility(true);
        ui.Bg.SetSpritePath(EquipQualityCfgHelper.GetQualityBgPath(FragmentQuality));
        ui.Bg.SetColor(Color.white);
        ui.imgMain.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(FragmentPropId.Value));
        
        var pieceDataCfg = BlueprintCfgHelper.GetGearQualityCfg(FragmentQuality);
        // Progress counts the piece prop named by the quality config, not FragmentPropId; for
        // example, 7 owned pieces with CompositeNeedNum 10 give the text 7/10 and a bar value of
        // 0.7, with the float cast keeping the division fractional.
        var count = GameEntity.BackpackCtrl.GetPropsCount(pieceDataCfg.PiecePropId, true);
        double currentCount = count;
        ui.progressText_MyText.SetText($"{UnitUtils.ConvertCurrencyFormatDynamic(currentCount)}/{pieceDataCfg.CompositeNeedNum}");
        ui.progressBar.value = (float)currentCount / pieceDataCfg.CompositeNeedNum;
    }

    public void SetSelected(bool isSelected)
    {
        // select and selected are separate nodes: this one is the lasting selection mark, while
        // selected is used only by Shine and StopShine.
        this.ui.select_Image.SetActive(isSelected);
    }

    public void SetDressed(bool isDressed)
    {
        this.ui.dress.SetActive(isDressed);
    }
    
    public void SetProgressVisibility(bool isVisible)
    {
        this.ui.progressBar.SetActive(isVisible);
    }
    
    public void SetNew(bool isNew)
    {
        this.ui.imgNew.SetActive(isNew);
    }
    
    public void SetUp(bool isUp)
    {
        this.ui.imgArrow.SetActive(isUp);
    }
    
    public void SetDecomposed(bool isDecomposed)
    {
        this.ui.decompose.SetActive(isDecomposed);
    }
    
    /// <summary>
    /// 闪烁图纸
    /// </summary>
    public void Shine()
    {
        // The fade starts at alpha 0 and yoyos to 1 over one second per loop; 2 * 3 = 6 loops give
        // three fade-in-and-out cycles over six seconds, ending back at alpha 0 with the node
        // still active until StopShine.
        ui.selected_Image.SetActive(true);
        ui.selected_Image.SetAlpha(0);
        shineTweener = ui.selected_Image.DOFade(1f, 1f).SetLoops(2 * 3, LoopType.Yoyo);
    }


    /// <summary>
    /// 停止闪烁
    /// </summary>
    private void StopShine()
    {
       shineTweener?.Kill();
       ui.selected_Image.SetActive(false);
    }

    private void OnClick()
    {
        // A false isShowTip blocks clicks entirely, including a custom onClickAction.
        if (!isShowTip)
        {
            return;
        }
        
        // A custom action takes priority over every default response for the item type.
        if (onClickAction != null)
        {
            onClickAction?.Invoke(this);
            return;
        }
        if (ItemType == UIGearBagCircItemType.Gear)
        {
            // The gear's new mark is cleared before its detail window opens.
            GameEntity.Blueprint.RemoveGearNew(this.GearInfo.Value.UniqueId);
            GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
            {
                win.InitView(this.GearInfo.Value, true, false);
            });
        }
        else if (ItemType == UIGearBagCircItemType.Print)
        {
            // Print slots show a bubble for the fixed prop id 701, anchored at imgMain, whichever
            // print is shown.
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(701,this.ui.imgMain.transform);
        }
        else if (ItemType == UIGearBagCircItemType.GearMaterial)
        {

            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(GearMaterialPropId.Value,this.ui.imgMain.transform);
        }
        else if (ItemType == UIGearBagCircItemType.GearFragment)
        {
            // Fragment clicks open the composite window for the fragment's quality.
            GameEntity.UICtrl.OpenWindow<UIGearPieceComposizeWindow>(win =>
            {
                win.InitView(FragmentQuality);
            });
        }
    }
        
    #endregion
    
}
