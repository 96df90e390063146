/*
 * Personal tree panel that shows the player's candy count against the commit unit, a scrollable
 * row of level award nodes, and a slider tracking the node for the current level. OnAwake builds
 * one node per personal config and forces a layout rebuild so node positions are final. UpdateView
 * picks the node to follow plus an offset, and OnScrollViewValueChanged turns that node's position
 * into the slider value after each refresh and on every scroll. OnClickCommit plays a fly
 * animation and, one second later, commits whole multiples of the unit.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣诞节 - 个人树
/// </summary>
public class UIChristmasTreePersonal : UIElement
{
    private List<UIChristmasTreeProgressAward> awardList = new List<UIChristmasTreeProgressAward>();
    /// <summary>
    /// Scaled by the delayed commit callback, so it must be assigned before a commit completes.
    /// </summary>
    public RectTransform TreeRect { set; get; }
    [UIViewBinding] private uiUIChristmasTreePersonal ui;

    private RectTransform sliderRect;
    /// <summary>
    /// Node whose position drives the slider; while it is null the slider is left unchanged.
    /// </summary>
    private RectTransform followTrans;
    private float offsetX;
    /// <summary>
    /// Backpack count cached by UpdateView and read again by the commit handler, including inside
    /// its delayed callback.
    /// </summary>
    private double currentCandies;

    protected override async ETTask OnAwake()
    {
        sliderRect = ui.slider.GetComponent<RectTransform>();
        ui.btnCommit.AddListener(OnClickCommit);
        ui.scrollView.onValueChanged.AddListener(OnScrollViewValueChanged);
        var allPersonalCfgs = ChristmasCfgHelper.GetAllTreePersonalCfgs();
        awardList.Clear();
        for (int i = 0; i < allPersonalCfgs.Count; i++)
        {
            var cfg = allPersonalCfgs[i];
            var item = await GameEntity.UICtrl.CreateElement<UIChristmasTreeProgressAward>(
                ui.scrollView.content, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeProgressAward.prefab");
            item.InitView(cfg);
            awardList.Add(item);
        }
        // The immediate rebuild places the new nodes now, so the first slider sync reads their
        // laid-out positions.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.scrollView.content.GetComponent<RectTransform>());
    }

    protected override void OnDestroy()
    {
        awardList.ForEach(x => x.Destroy());
        ui?.scrollView?.onValueChanged.RemoveListener(OnScrollViewValueChanged);
    }

    public void ShowView(bool show)
    {
        if (!show)
        {
            ui.gameObject.SetActive(false);
            return;
        }

        ui.gameObject.SetActive(true);
        UpdateView(true);
    }

    public void UpdateView(bool isInit)
    {
        currentCandies = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ChristmasCandies);
        double needCandies = ChristmasCfgHelper.TreeConst.CommitUnitCount;
        double personalCandies = GameEntity.DataCtrl.Christmas.PersonalCandiesNum;
        // The count turns green once at least one unit can be committed and red otherwise.
        if (currentCandies >= needCandies)
        {
            ui.currentProp.SetText($"<color=#50FF50>{UnitUtils.ConvertCurrencyFormat(currentCandies)}</color>/{UnitUtils.ConvertCurrencyFormat(needCandies)}");
        }
        else
        {
            ui.currentProp.SetText($"<color=#FF5050>{UnitUtils.ConvertCurrencyFormat(currentCandies)}</color>/{UnitUtils.ConvertCurrencyFormat(needCandies)}");
        }
        
        // 刷新进度
        var curCfg = ChristmasCfgHelper.GetCurrentTreePersonalCfgOrDefault();
        void UpdateProgress()
        {
            int curLv = GameEntity.DataCtrl.Christmas.GetTreePersonalLevel();
            var value = GameEntity.DataCtrl.Christmas.PersonalCandiesNum;
            for (int i = 0; i < awardList.Count; i++)
            {
                var item = awardList[i];
                item.UpdateView(value);

                // Below level one the slider stops short of the first node: CandyCount 100 and
                // value 40 give offsetX = -(60/100*50) = -30.
                if (i == 0 && curLv <= 0)
                {
                    followTrans = item.GetNodeTrans();
                    offsetX = -(float)((curCfg.CandyCount - value) / curCfg.CandyCount * 50);
                }
                else if (i == awardList.Count - 1 && curLv >= item.Lv)
                {
                    followTrans = item.GetNodeTrans();
                    offsetX = 99999;
                }
                else if (item.Lv == curLv)
                {
                    followTrans = item.GetNodeTrans();
                    var nextCfg = ChristmasCfgHelper.GetTreePersonalCfg(item.Lv + 1);
                    // Example: current CandyCount 100, next 200 and value 150 give (50/100)*173 =
                    // 86.5.
                    offsetX = (float)((value - curCfg.CandyCount) / (nextCfg.CandyCount - curCfg.CandyCount) * 173);
                }
            }
            // Syncs the slider at once instead of waiting for a scroll event.
            OnScrollViewValueChanged(Vector2.zero);
        }
        
        ui.currentLvTxt.SetText(UnitUtils.ConvertCurrencyFormat(personalCandies, 1));
        UpdateProgress();
        
        // 首次定位到当前节点
        if (isInit && followTrans != null)
        {
            // Only a show, not a later refresh, scrolls the list to the followed node.
            ui.scrollView.JumpTo(followTrans, 0);
        }
    }

    private void OnClickCommit()
    {
        double needCandies = ChristmasCfgHelper.TreeConst.CommitUnitCount;
        // Uses the count cached by the last UpdateView.
        if (currentCandies < needCandies)
        {
            GameEntity.TipCtrl.Tip("ChristmasTree_1");
            return;
        }

        // 消耗道具
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.ChristmasCandies, ui.btnCommit.transform.position, 5, ui.currentLvTxt.rectTransform, true);

        // 等待飞行动画结束后，开始计算个人树等级
        GameEntity.TimerCtrl.Delay(1f, () =>
        {
            // 计算当前消耗道具总额度
            double commitCandies = currentCandies - (currentCandies % needCandies);
            GameEntity.Christmas.CommitPersonalCandies(commitCandies);
            
            // 树优化
            TreeRect.DOKill();
            TreeRect.DOScale(Vector3.one * 1.25f, 0.15f).OnComplete(()=> 
            {
                TreeRect.DOScale(Vector3.one, 0.1f);
            });
            
        });
    }
    
    private void OnScrollViewValueChanged(Vector2 value)
    {
        if (followTrans == null) return;
        
        // 1. 将子物体位置转换到父物体空间
        Vector3 worldPos = followTrans.position;
        Vector3 pos = sliderRect.InverseTransformPoint(worldPos);
        // 2. 以父物体中心为原点，计算相对于容器宽度的比例
        float containerWidth = (sliderRect).rect.width;
        float localX = pos.x;
        float localMinX = -containerWidth / 2f;

        // 3. 映射到0-1范围
        float progress = Mathf.Clamp01((localX - localMinX + offsetX) / containerWidth);

        //  4.将计算后的结果同步到当前拖动进度条
        ui.slider.value = progress;
    }
}
