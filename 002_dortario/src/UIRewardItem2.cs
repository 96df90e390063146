/*
 * Displays a reward in a cell with two layouts, print and prop, plus a claimed mask. Each InitView
 * overload records its source in initSource: 1 for print info, 2 for a prop detail, 3 for a
 * generic reward item. It then fills the matching node. OnAwake wires the root ButtonPress to
 * OnClickItem, which forwards the click to the stored reward item only when the cell was set up
 * from a generic reward item.
 */
using Coffee.UIEffects;
using ET;
using Dortario.Framework;
using Spine.Unity;
using System.Linq.Expressions;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;

//UI奖励项（大格子的奖励展示类）
public class UIRewardItem2 : UIElement
{
    [UIViewBinding] uiUIRewardItem2 ui;


    public enum ShowType
    {
        None,

        Print,
        Prop,
    }
    private ShowType showType = ShowType.None;

    private int initSource = 1;

    private PrintInfoWithCount printInfoWithCount;
    private BasePropDetail propDetail = null;
    private BaseRewardItem rewardItem = null;
    
    private Image bg;
    private ButtonPress bgButton;

    protected override async ETTask OnAwake()
    {
        bg = transform.GetComponent<Image>();
        // The button sits on the same object as the root Image, and the listener is registered
        // only once here, so the prefab needs both components.
        bgButton = bg.GetComponent<ButtonPress>();
        bgButton.AddListener(OnClickItem);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 图纸MVC
    /// </summary>
    public void InitView(PrintInfoWithCount info)
    {
        initSource = 1;
        showType = ShowType.Print;

        printInfoWithCount = info;

        UpdatePrintView();
    }

    /// <summary>
    /// 道具MVC
    /// </summary>
    public void InitView(BasePropDetail propDetail)
    {
        initSource = 2;
        showType = ShowType.Prop;
        this.propDetail = propDetail;

        UpdatePropView();
    }

    /// <summary>
    /// 通用奖励MVC
    /// </summary>
    public void InitView(BaseRewardItem rewardItem)
    {
        this.rewardItem = rewardItem;
        initSource = 3;
        if (rewardItem.RewardType == RewardTypeEnum.Blueprint)
        {
            showType = ShowType.Print;
            UpdatePrintView2(rewardItem);
        }
        else if (rewardItem.RewardType == RewardTypeEnum.GameProps)
        {
            showType = ShowType.Prop;
            // A new prop detail is built from the reward's id and count so the shared prop view
            // can render it.
            propDetail = BasePropDetail.Create(rewardItem.AwardPropId, rewardItem.AwardPropCount);
            UpdatePropView();
        }
        else if (rewardItem.RewardType == RewardTypeEnum.Coach)
        {
            // Coach rewards reuse the prop node but draw the reward's own icon path instead of a
            // prop sprite.
            ui.PrintNode.SetActive(false);
            ui.PropNode.SetActive(true);
            ui.prop.SetSpritePath(rewardItem.IconPath);
            ui.txtCount.SetCurrencyCountText(rewardItem.AwardPropCount);
        }
    }

    private void UpdatePrintView()
    {
        ui.PrintNode.SetActive(true);
        ui.PropNode.SetActive(false);

        ui.printBg.SetSpritePath(BlueprintCfgHelper.GetPrintBgPath(printInfoWithCount.info.BlueprintId));
        ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(printInfoWithCount.info.BlueprintId));
        // Unlike UpdatePrintView2, this view also tints the icon with the color from the blueprint
        // config.
        ui.printIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(printInfoWithCount.info.BlueprintId));
        ui.txtCount.SetText(printInfoWithCount.count.ToString());
    }

    /// <summary>
    /// 使用通用的奖励物品
    /// </summary>
    private void UpdatePrintView2(BaseRewardItem item)
    {
        ui.PrintNode.SetActive(true);
        ui.PropNode.SetActive(false);

        ui.printBg.SetSpritePath(item.IconBgPath);
        ui.printIcon.SetSpritePath(item.IconPath);
        ui.txtCount.SetText(item.AwardPropCount.ToString());
    }

    private void UpdatePropView()
    {
        ui.PrintNode.SetActive(false);
        ui.PropNode.SetActive(true);

        ui.prop.SetPropSprite((PropsIdEnum)propDetail.AwardPropID);
        ui.txtCount.SetCurrencyCountText(propDetail.AwardPropCount);
    }

    /// <summary>
    /// 显示界面已领取
    /// </summary>
    /// <param name="hasGet"></param>
    public void SetHasGetMask(bool hasGet)
    {
        ui.maskGet.SetActive(hasGet);
    }

    /// <summary>
    /// 设置背景图
    /// </summary>
    /// <param name="path">图片路径</param>
    public void SetRewardBg(string path)
    {
        //替换图片
        bg?.SetSpritePath(path);
    }

    /// <summary>
    /// 设置背景颜色
    /// </summary>
    /// <param name="color"></param>
    public void SetRewardBgColor(Color color)
    {
        // bg is assigned in OnAwake; until then the color change is skipped.
        if (bg == null)
            return;

        //替换图片
        bg.color = color;
    }
    
    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="path"></param>
    public void SetBgSprite(string path)
    {
        // Fetches the root Image again instead of using the cached bg, so it works before OnAwake
        // has run.
        Image bg =this.transform.GetComponent<Image>();

        //替换图片
        bg?.SetSpritePath(path);
    }
    
    /// <summary>
    /// 设置是否可以点击图标
    /// </summary>
    /// <param name="canClick"></param>
    public void SetOnClickTip(bool canClick)
    {
        // With interaction turned off, OnClickItem no longer fires, so the reward item is never
        // told of a click.
        bgButton.interactable = canClick;
    }
    
    /// <summary>
    /// 点击事件
    /// </summary>
    private void OnClickItem()
    {
        //如果是通用物品，则触发点击物品悬停提示框
        if (initSource == 3)
        {
            rewardItem.OnClick(transform);
        }
    }

}
