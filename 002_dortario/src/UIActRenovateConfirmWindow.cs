/*
 * Shows the confirmation for renovating one device to its next level and carries out the
 * renovation. InitView stores the device id and loads the props needed at the current renovate
 * level, then UpdateUI checks them against the backpack. If every prop is on hand, the plain
 * renovate button is shown. Otherwise a buy section lists each missing prop with its shortfall,
 * along with the diamond price to cover it. BtnBuy spends the diamonds, tops up the shortfall,
 * then calls BtnRenovate, which deducts the full requirement and renovates. The click handlers
 * read fields filled by InitView and UpdateUI, so InitView must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using System.Collections.Generic;
using System;
using ET;

/// <summary>
/// 重置确认界面
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIActRenovateConfirmWindow)]
public class UIActRenovateConfirmWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActRenovateConfirmWindow ui;
    /// <summary>
    /// MainContent heights: the normal one when nothing is missing, the taller one when the buy
    /// section is visible.
    /// </summary>
    private const float HEIGHT_MAINCONTENT_NORMAL = 870f;
    private const float HEIGHT_MAINCONTENT_BUY = 1100f;

    /// <summary>
    /// 设备 id
    /// </summary>
    private int deviceId;

    /// <summary>
    /// 需要的道具列表
    /// </summary>
    private int[] propIds;
    /// <summary>
    /// Parallel to propIds by index: propCounts[i] is the total amount of propIds[i] the renovation
    /// needs.
    /// </summary>
    private double[] propCounts;

    /// <summary>
    /// 缺少的道具列表
    /// </summary>
    private List<int> lackPropIds;
    /// <summary>
    /// Parallel to lackPropIds; each entry is the shortfall (need minus held), not the total need.
    /// </summary>
    private List<double> lackPropCounts;

    /// <summary>
    /// Pool of displayed prop items; the template node itself is the first entry, so it is shown
    /// and reused like the clones.
    /// </summary>
    private List<GameObject> propNodes = new List<GameObject>();
    /// <summary>
    /// Set only in the missing-props branch of UpdateUI; BtnBuy spends this amount.
    /// </summary>
    private double costDiamond = 0;
    protected override async ETTask OnAwake()
    {
        // Close and cancel both just close the window without spending anything.
        ui.BtnClose.AddListener(ToCloseWindow);
        ui.BtnCancel.AddListener(ToCloseWindow);
        ui.BtnRenovate.AddListener(BtnRenovate);
        ui.BtnBuy.AddListener(BtnBuy);
        // Seeding the pool with the template means CreatePropNode only clones the nodes needed
        // beyond it.
        propNodes.Add(ui.PropNode.gameObject);


        await ETTask.CompletedTask;
    }
    protected override void OnDestroy()
    {
    }

    // deviceId: 设备 id
    public void InitView(int deviceId)
    {
        // The requirement is looked up for the device's current renovate level, i.e. the cost of
        // reaching the next one.
        this.deviceId = deviceId;
        (propIds, propCounts) = DeviceRenovateCfgHelper.GetDeviceRenovateNeedProps(deviceId, GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId));
        UpdateUI();
    }

    private void UpdateUI()
    {
        UpdateDeviceInfo();
        ui.imgCoin.SetDynamicIconPath(DynamicImageEnum.Coin);
        (lackPropIds, lackPropCounts) = GetLackPropIdsAndCounts();
        // Example: need 10 of a prop while holding 4 gives one lack entry of 6, so the buy branch
        // is taken.
        if (lackPropIds.Count > 0)
        {
            ui.BuyPropNode.SetActive(true);
            ui.MainContent.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, HEIGHT_MAINCONTENT_BUY);
            ShowProps(lackPropIds, lackPropCounts);
            ui.BtnBuy.SetActive(true);
            ui.BtnRenovate.SetActive(false);
            // The price covers only the shortfall amounts, not the full requirement.
            costDiamond = CalcCostDiamond(lackPropIds, lackPropCounts);
            UpdateBuyBtn();
        }
        else
        {
            ui.BuyPropNode.SetActive(false);
            ui.MainContent.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, HEIGHT_MAINCONTENT_NORMAL);
            ui.BtnBuy.SetActive(false);
            ui.BtnRenovate.SetActive(true);
        }
    }

    private void UpdateDeviceInfo()
    {
        ui.imgProduct.SetSpritePath(DeviceCfgHelper.GetProductCfgByDeviceId(deviceId).IconPath());
        int curLv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId);
        // Next level is always current plus one; its multiplier comes from the same lookup as the
        // current one.
        int nextLv = curLv + 1;

        // 等级
        ui.txtCurLv.SetText($"Lv.{curLv}");
        ui.txtNextLv.SetText($"Lv.{nextLv}");
        // 倍率
        double curMultiplier = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceId, curLv);
        double nextMultiplier = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceId, nextLv);
        ui.txtCurMultiplier.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(curMultiplier));
        ui.txtNextMultiplier.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(nextMultiplier));
    }

    /// <summary>
    /// 获取缺少的道具 id 列表、缺少的数量列表
    /// </summary>
    /// <returns></returns>
    private (List<int>, List<double>) GetLackPropIdsAndCounts()
    {
        var propIdsList = new List<int>();
        var propCountsList = new List<double>();
        // Reads propCounts at the same index, so both arrays must be the same length.
        for (int i = 0; i < propIds.Length; i++)
        {
            var propId = propIds[i];
            var needCount = propCounts[i];
            var curCount = GameEntity.BackpackCtrl.GetPropsCount(propId, true);
            // Holding at least the needed amount adds nothing; 4 held against 10 needed records
            // the prop with 6.
            if (curCount < needCount)
            {
                propIdsList.Add(propId);
                propCountsList.Add(needCount - curCount);
            }
        }
        return (propIdsList, propCountsList);
    }

    private void CreatePropNode(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            // Each clone copies the template and is parented under the content-size-fitter so the
            // layout resizes with the item count.
            var instanceNode = GameObject.Instantiate(ui.PropNode.gameObject, ui.PropNodeParent_ContentSizeFitter.transform);
            propNodes.Add(instanceNode);
        }
    }

    /// <summary>
    /// 显示道具列表
    /// </summary>
    /// <param name="propIds"></param>
    /// <param name="propCounts"></param>
    private void ShowProps(List<int> propIds, List<double> propCounts)
    {
        // Example: 3 missing props and a pool of 1 creates 2 clones; the pool never shrinks, and
        // extra nodes are hidden below.
        if (propIds.Count > propNodes.Count)
        {
            int needCount = propIds.Count - propNodes.Count;
            CreatePropNode(needCount);
        }
        for (int i = 0; i < propNodes.Count; i++)
        {
            var propNode = propNodes[i];
            // 没用的节点就隐藏
            if (i >= propIds.Count)
            {
                propNode.SetActive(false);
                continue;
            }

            // 使用的节点就显示和更新
            propNode.SetActive(true);
            var propId = propIds[i];
            var propCount = propCounts[i];
            UpdatePropNode(propNode, propId, propCount);
        }
    }

    /// <summary>
    /// 更新道具节点
    /// </summary>
    /// <param name="propNode"></param>
    /// <param name="propId"></param>
    /// <param name="propCount"></param>
    private void UpdatePropNode(GameObject propNode, int propId, double propCount)
    {
        // Children are found by name, so clones and template must keep the imgProp and txtCount
        // children.
        var imgProp = propNode.transform.Find("imgProp").GetComponent<Image>();
        var txtCount = propNode.transform.Find("txtCount").GetComponent<Text>();
        imgProp.SetPropSprite(propId);
        // Shows the amount passed in, which here is the shortfall rather than the total need.
        txtCount.SetCurrencyCountText(propCount, "");
    }

    /// <summary>
    /// 计算缺少的道具所需要的钻石数量
    /// </summary>
    /// <param name="lackPropIds"></param>
    /// <param name="lackPropCounts"></param>
    /// <returns></returns>
    private double CalcCostDiamond(List<int> lackPropIds, List<double> lackPropCounts)
    {
        // Each missing prop is wrapped with its shortfall as an ActUpgradePropDetail, and its
        // CostDiamond is added to the total.
        double cost = 0;
        for (int i = 0; i < lackPropIds.Count; i++)
        {
            var propId = lackPropIds[i];
            var propCount = lackPropCounts[i];
            var propDetail = BasePropDetail.Create(propId, propCount) as ActUpgradePropDetail;
            cost += propDetail.CostDiamond;
        }
        return cost;
    }

    /// <summary>
    /// 更新购买按钮
    /// </summary>
    private void UpdateBuyBtn()
    {
        ui.txtCostDiamond.SetCurrencyCountText(costDiamond, "");
        // This only sets the red text and gray look; BtnBuy decides on its own, using the result
        // of CostProps.
        bool enough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, costDiamond);
        ui.txtCostDiamond.SetColor(enough ? Color.white : "D73E3E".HexToColor());
        if (!enough)
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.BtnBuy, new Text2DOutline[] { ui.txtCostDiamond.GetComponent<Text2DOutline>() });
        }
        else
        {
            UIHelper.ResetBtnAndText2DOutline(ui.BtnBuy, new Text2DOutline[] { ui.txtCostDiamond.GetComponent<Text2DOutline>() });
        }
    }

    /// <summary>
    /// 尝试重置后的回调
    /// </summary>
    private void BtnRenovate()
    {
        // Deducts the full amount of every required prop in index order, then renovates and
        // closes. Reached from BtnBuy, the shortfall has just been added, so the full amounts are
        // held.
        for (int i = 0; i < propIds.Length; i++)
        {
            GameEntity.BackpackCtrl.CostProps(propIds[i], propCounts[i]);
        }
        GameEntity.ActivityTerrain.RenovateDevice(deviceId);
        ToCloseWindow();
    }

    /// <summary>
    /// 花费钻石补足缺少的道具并尝试重置后的回调
    /// </summary>
    private void BtnBuy()
    {
        // CostProps' result decides everything; when it is false nothing else happens and the
        // window stays open.
        bool enough = GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, costDiamond);
        if (enough)
        {
            for (int i = 0; i < lackPropIds.Count; i++)
            {
                // Adds only the shortfall: holding 4 of 10 adds 6, and BtnRenovate then spends all
                // 10, leaving 0.
                GameEntity.BackpackCtrl.AddProps(lackPropIds[i], lackPropCounts[i]);
            }
            BtnRenovate();
        }
    }

}
