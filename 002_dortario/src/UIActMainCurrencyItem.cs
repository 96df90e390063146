/*
 * Keeps a row of currency widgets under a canvas group in step with the currency list that the
 * current activity terrain config returns. UpdateCurrencyItems walks that list by position. It
 * keeps a slot whose currency already matches, and otherwise creates a widget through the UI
 * controller and swaps it in. SetAnimTarget and UpdateValue pass each call on to every held
 * widget.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIActMainCurrencyItem : UIElement
{
    [UIViewBinding]
    private uiUIActMainCurrencyItem ui;

    private List<UICurrencyBaseItem> currencyItems = new List<UICurrencyBaseItem>();

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
        foreach (var VARIABLE in currencyItems)
        {
            VARIABLE.Destroy();
        }
        currencyItems.Clear();
    }

    public async ETTask UpdateCurrencyItems()
    {
        var curCurrencyItems = ActivityTerrainCfgHelper.GetCurActTerrainCurrencyUIs();
        for (int i = 0; i < curCurrencyItems.Length; i++)
        {
            var curType = curCurrencyItems[i];
            // A slot is kept only when it already shows the same currency at the same position.
            // For example, the list [A, B] over held widgets [A, C] keeps A and replaces C.
            if (i < currencyItems.Count && curType == currencyItems[i].CurrencyUI) continue;
            var typeAndPath = CurrencyUICfgHelper.GetCurrencyUITypeAndPrefabPath(curType);
            var uiType = typeAndPath.Item1;
            var path = typeAndPath.Item2;

            var item = await GameEntity.UICtrl.CreateElement(uiType, ui.CurrencyParent_CanvasGroup.transform, path, this) as UICurrencyBaseItem;
            // The sibling index is set so that on-screen order follows the config order, even when
            // the widget replaces one in the middle.
            item.transform.SetSiblingIndex(i);
            if (i >= currencyItems.Count)
            {
                currencyItems.Add(item);
                continue;
            }
            // The old widget is destroyed only after its replacement has been created, so the slot
            // keeps a widget through the await.
            currencyItems[i].Destroy();
            currencyItems[i] = item;
        }
    }

    public void SetAnimTarget()
    {
        currencyItems.ForEach((item)=>item.SetAnimTarget());
    }

    public void UpdateValue()
    {
        currencyItems.ForEach((item)=>item.UpdateValue());
    }
}
