/*
 * Server-wide tree panel, laid out like the personal panel but driven by the shared server candy
 * total. OnAwake builds one award node per server config, passes each the top-level candy count,
 * and rebuilds the layout. ShowView requests a server progress update before UpdateView reads the
 * stored total. UpdateView sets the percentage text and picks the node and offset the slider
 * follows. OnScrollViewValueChanged repeats the slider math on every scroll.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣诞节 - 服务器树
/// </summary>
public class UIChristmasTreeServer : UIElement
{
    private List<UIChristmasTreeProgressAward> awardList = new List<UIChristmasTreeProgressAward>();
    [UIViewBinding] private uiUIChristmasTreeServer ui;

    private RectTransform sliderRect;
    private RectTransform followTrans;
    private float offsetX;

    protected override async ETTask OnAwake()
    {
        ui.scrollView.onValueChanged.AddListener(OnScrollViewValueChanged);
        sliderRect = ui.slider.GetComponent<RectTransform>();
        
        awardList.Clear();
        // Item2 of the max-level pair serves as the top candy total, both here and in the
        // percentage text.
        int maxCandies = ChristmasCfgHelper.GetTreeServerMaxLevel().Item2;
        var allSeverCfgs = ChristmasCfgHelper.GetAllTreeServerCfgs();
        for (int i = 0; i < allSeverCfgs.Count; i++)
        {
            var cfg = allSeverCfgs[i];
            var item = await GameEntity.UICtrl.CreateElement<UIChristmasTreeProgressAward>(
                ui.scrollView.content, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTree/UIChristmasTreeProgressAward.prefab", this);
            item.InitView(cfg, maxCandies);
            awardList.Add(item);
        }
        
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
        
        // Requested before the panel reads ServerCandiesNum below.
        GameEntity.Christmas.UpdateServerProgress();
        ui.gameObject.SetActive(true);
        UpdateView(true);
    }

    public void UpdateView(bool isInit)
    {
        ui.serverProgress.SetText(UnitUtils.ConvertCurrencyFormat(GameEntity.DataCtrl.Christmas.ServerCandiesNum));
        var value = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
        var maxCandies = ChristmasCfgHelper.GetTreeServerMaxLevel().Item2;
        // Config of the current server level; every offset branch measures against it rather than
        // the node's own config.
        var curCfg = ChristmasCfgHelper.GetCurrentTreeServerCfgOrDefault();
        
        // 刷新进度
        void UpdateProgress()
        {
            int curLv = GameEntity.DataCtrl.Christmas.GetServerTreeLevel();
            // Shadows the outer value and reads the total again.
            var value = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
            
            for (int i = 0; i < awardList.Count; i++)
            {
                var item = awardList[i];
                item.UpdateView(value);
                if (i == 0 && curLv <= 0)
                {
                    followTrans = item.GetNodeTrans();
                    // Example: a CandyCount of 1000 and a total of 250 give offsetX =
                    // -(750/1000*50) = -37.5.
                    offsetX = -(float)((curCfg.CandyCount - value) / curCfg.CandyCount * 50);
                }
                else if (i == awardList.Count - 1 && curLv >= item.Lv)
                {
                    followTrans = item.GetNodeTrans();
                    // Forces the clamped slider value to 1 once the top level is reached.
                    offsetX = 99999;
                }
                else if (item.Lv == curLv)
                {
                    followTrans = item.GetNodeTrans();
                    var nextCfg = ChristmasCfgHelper.GetTreeServerCfg(item.Lv + 1);
                    // Example: levels at 1000 and 3000 with a total of 2000 give (1000/2000)*173 =
                    // 86.5.
                    offsetX = (float)((value - curCfg.CandyCount) / (nextCfg.CandyCount - curCfg.CandyCount) * 173);
                }
            }
            
            OnScrollViewValueChanged(Vector2.zero);
        }
        
        // Example: 2500 of 10000 candies shows "25%".
        ui.currentLvTxt.SetText($"{(100d * value / maxCandies):F0}%");
        UpdateProgress();
        
        // 首次定位到当前节点
        if (isInit && followTrans != null)
        {
            // Only a show, not a later refresh, scrolls the list to the followed node.
            ui.scrollView.JumpTo(followTrans, 0);
        }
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
