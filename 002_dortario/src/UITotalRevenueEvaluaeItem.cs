/*
 * Rates the player's revenue, showing it as a colored percentage and as an arrow on a bar split
 * into evaluation sections. Init runs on awake and sizes and places the normal-section highlight
 * from config. RefreshUI runs from the window and on each TotalIncomeAdditionMayChange event. It
 * sets the number, its color and outline by the current grade, then places the arrow. GetPercent
 * turns revenue into a bar fraction by adding up the filled share of each section up to the
 * current grade.
 */
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueEvaluaeItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueEvaluaeItem ui;

    /// <summary>
    /// Fetched in Init, so RefreshUI depends on OnAwake having run first.
    /// </summary>
    private Text2DOutline revenueNumOutline;
    /// <summary>
    /// Each grade has a number color here, paired with a darker outline color below. Both are
    /// parsed with ColorUtility at refresh.
    /// </summary>
    public const string LousyColor = "#D73E3E";
    public const string NormalColor = "#FFBC4D";
    public const string GoodColor = "#79E04C";

    public const string LousyOutlineColor = "#661D1B";
    public const string NormalOutlineColor = "#583B1B";
    public const string GoodOutlineColor = "#23672A";

    protected override async ETTask OnAwake()
    {
        this.Init();
    }

    protected override void OnDestroy()
    {

    }

    private void Init()
    {
        var normalSectionPercent = NormalCfgHelper.GetTotalRevenueSectionPercentByEvaluate(TotalRevenueEvaluateEnum.Normal);
        this.revenueNumOutline = this.ui.RevenueNum_MyText.GetComponent<Text2DOutline>();

        var maxWidth = this.ui.Evaluate.rect.width;
        var currValue = NormalCfgHelper.GetTotalRevenueEvaluateValue(TotalRevenueEvaluateEnum.Lousy);
        var max = NormalCfgHelper.GetTotalRevenueEvaluateSectionMaxValue();
        // The highlight's left edge is the Lousy threshold's share of the section maximum. For
        // example, a width of 400, a Lousy value of 1 and a maximum of 4 give x = 100.
        var posX = this.ui.Evaluate.rect.width * currValue / max;

        // The width is the bar width times the normal section's share, and the height is fixed at
        // 35.
        this.ui.NormalSectionArea.rectTransform.sizeDelta = new Vector2(maxWidth * normalSectionPercent, 35);
        this.ui.NormalSectionArea.rectTransform.anchoredPosition = new Vector2(posX, 0);
    }

    public void RefreshUI()
    {
        var supervisorLowestIncome = GameEntity.Supervisor.GetCurrentSceneLowestSupervisorIncome();
        // Supervisor income is floored at 1, so it never scales the value down; for example, 0.5
        // is treated as 1.
        var val = GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade() * Math.Max(supervisorLowestIncome, 1d);
        var currEvaluate = NormalCfgHelper.GetCurrRevenueEvaluate();
        var numColor = currEvaluate switch
        {
            TotalRevenueEvaluateEnum.Normal => NormalColor,
            TotalRevenueEvaluateEnum.Lousy => LousyColor,
            _ => GoodColor
        };
        ColorUtility.TryParseHtmlString(numColor, out var resultNumColor);

        var outlineColor = currEvaluate switch
        {
            TotalRevenueEvaluateEnum.Normal => NormalOutlineColor,
            TotalRevenueEvaluateEnum.Lousy => LousyOutlineColor,
            _ => GoodOutlineColor
        };
        ColorUtility.TryParseHtmlString(outlineColor, out var resultOutlineColor);

        // The value is turned into a percentage and rounded to two decimals; for example, 1.234
        // becomes 123.4. A formatted "0" is then shown as "100".
        var revenueText = UnitUtils.ConvertCurrencyFormatDynamic(Math.Round(val * 100, 2));
        if (revenueText == "0")
        {
            revenueText = "100";
        }

        this.ui.RevenueNum_MyText.SetText($"×{revenueText}%");
        this.ui.RevenueNum_MyText.color = resultNumColor;
        this.revenueNumOutline.OutlineColor = resultOutlineColor;

        this.SetBestMultiples();
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.RevenueItem.transform as RectTransform);
    }

    void SetBestMultiples()
    {
        var multiples = TerrainCfgHelper.GetBestMultiples();
        // Entries 0 and 1 label the normal and good arrows, so multiples needs at least two
        // entries.
        this.ui.NormalArrowTxt.SetText(UnitUtils.ConvertCurrencyFormatDynamic(multiples[0]) + "%");
        this.ui.GoodArrowTxt.SetText(UnitUtils.ConvertCurrencyFormatDynamic(multiples[1]) + "%");
        // The arrow's x is the bar width times GetPercent, and its y is fixed at 36.
        this.ui.Arrow.rectTransform.anchoredPosition = new Vector2(this.ui.Evaluate.rect.width * this.GetPercent(multiples), 36);
    }

    /// <summary>
    /// 获取进度
    /// </summary>
    /// <param name="multiples">初级收益，优秀收益</param>
    /// <returns>箭头需要设置在进度条的位置</returns>
    private float GetPercent(double[] multiples)
    {
        // 当前收益
        var currValue = GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade();
        // Revenue is floored at 1 before it is compared with the section thresholds.
        currValue = Math.Max(1, currValue);

        //收益需要的数值
        var evaluateSections = NormalCfgHelper.GetTotalRevenueEvaluateSection();
        
        //计算进度
        float CalcPercent(int index)
        {
            var percent = 0f;
            for (int i = 0; i <= index; i++)
            {
                // 当前进度条的比例
                var multiple = multiples[i];
                // 比例换算成数值
                var value = currValue;

                // 计算需要走过的进度百分比
                for (int j = 0; j < i; j++)
                {
                    // 换算当前等级进度条需要的数值
                    multiple -= multiples[j];
                    // 换算当前等级之前的大等级所对应的数值
                    value -= multiples[j] / 100d;
                }

                // Earlier multiples are taken off both the threshold and the value, so each
                // section is measured from its own start. For example, with multiples [100, 200]
                // and value 1.5, section 0 gives 1.5/1 and section 1 gives (1.5-1)/(100/100) =
                // 0.5.
                var resultPercent = value / (multiple / 100d);
                // Clamping makes a passed section count in full and a section not yet reached
                // count zero. Each section is then weighted by its bar width share.
                resultPercent = Mathf.Clamp((float)resultPercent, 0, 1) * CalcWidthRate(i);
                percent += (float)resultPercent;
            }

            return percent;
        }

        //计算对应一级进度所占的宽度比
        float CalcWidthRate(int index)
        {
            // A section's width share is its threshold minus the previous one, over the maximum.
            // For example, sections [1, 3] with a maximum of 4 give 0.25 and 0.5.
            var max = NormalCfgHelper.GetTotalRevenueEvaluateSectionMaxValue();

            var val = evaluateSections[index];
            if (index > 0)
            {
                val -= evaluateSections[index - 1];
            }

            return val / max;
        }

        // 获取当前等级进度
        switch (NormalCfgHelper.GetCurrRevenueEvaluate())
        {
            case TotalRevenueEvaluateEnum.Lousy:
                // Lousy fills only the first section.
                return CalcPercent(0);
            case TotalRevenueEvaluateEnum.Normal:
                // Normal and Good call into multiples indices 1 and 2; the Good case uses the last
                // entry when multiples holds no third entry.
                return CalcPercent(1);
            case TotalRevenueEvaluateEnum.Good:
                return CalcPercent(Math.Min(2, multiples.Length - 1));
        }

        // Any other grade leaves the arrow at the left end.
        return 0;
    }

    [EventBinding("TotalIncomeAdditionMayChange")]
    void OnRevenueChange(BaseEventArgs args)
    {
        this.RefreshUI();
    }
}
