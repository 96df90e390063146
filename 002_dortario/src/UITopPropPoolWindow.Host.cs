/*
 * Shows the prop pool popup. Before show, it places the panel 50 units below the world position
 * passed in args[0]. After show, it loads the unlocked prop unlock ids, sizes the panel, and
 * builds one UITopPropItem per id in list order. Building clears the previously created rows
 * first.
 */
using System.Threading.Tasks;
using Dortario;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

partial class UITopPropPoolWindow : UIWindow
{
    protected override async ETTask OnBeforeShow(object[] args)
    {
        //显示在按钮下方
        Vector3 positionFrom = (Vector3)args[0];
        // args[0] must be a boxed Vector3, or the cast throws.
        Vector3 resultPos = GameEntity.UICtrl.WorldPosUIToUICameraLocalPoint(positionFrom, ui.transform as RectTransform) - Vector3.up * 50;
        ui.PropsArea.transform.localPosition = resultPos;
    }

    protected override async ETTask OnAfterShow(object[] args)
    {
        await RefreshUI();
    }

    private async Task RefreshUI()
    {
        unlockedPropUnlockCfgIds = GamePropCfgHelper.GetAllUnlockedPropUnlockCfgs();
        SetView();
        // With no ids, the panel is still sized, but the row-building step is skipped.
        if (unlockedPropUnlockCfgIds.Count == 0)
        {
            return;
        }

        await OnUpdatePropItem();
    }

    private void SetView()
    {
        int addNum = 0;
        float curHeight = 0f;
        // Fewer than 7 ids use one column, and the panel shrinks by one row height per missing
        // row. For example, with 3 ids and spacing 10: 530 - (60 + 10) * 4 = 250.
        if (unlockedPropUnlockCfgIds.Count < MaxShowItemCount)
        {
            addNum = MaxShowItemCount - unlockedPropUnlockCfgIds.Count;
            curHeight = MaxHeight - (PropItemHeight + ui.Content.spacing.y) * addNum;

            ui.PropsArea.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, curHeight);
            ui.PropsArea.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, SingleColumnWidth);
            // The arrow is moved to match the panel width, which is one column of 340 here and two
            // columns of 680 in the other branch.
            ui.Arrow.rectTransform.SetAnchoredPosX(119f);
        }
        else
        {
            // Two columns hold ceil(count / 2) rows. For example, 9 ids give 5 rows, so addNum is
            // 2 and, with spacing 10, the height is 530 - 70 * 2 = 390.
            addNum = MaxShowItemCount - (unlockedPropUnlockCfgIds.Count / 2 + unlockedPropUnlockCfgIds.Count % 2);
            curHeight = MaxHeight - (PropItemHeight + ui.Content.spacing.y) * addNum;
            ui.PropsArea.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, curHeight);
            ui.PropsArea.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, SingleColumnWidth * 2);
            ui.Arrow.rectTransform.SetAnchoredPosX(240f);
        }
    }

    private async Task OnUpdatePropItem()
    {
        ClearItems();

        for (var i = 0; i < unlockedPropUnlockCfgIds.Count; i++)
        {
            // Rows are created one at a time; each awaits its prefab load, which keeps them in id
            // order under Content.
            UITopPropItem wnd = await GameEntity.UICtrl.CreateElement<UITopPropItem>(ui.Content.transform,
                "Assets/ResBundles/Prefabs/UI/TopWindow/UITopPropItem.prefab");
            wnd.UpdatePropInfo(unlockedPropUnlockCfgIds[i]);
            topPropItemList.Add(wnd);
        }
    }
    
    private void ClearItems()
    {
        for (int i = 0; i < topPropItemList.Count; i++)
        {
            topPropItemList[i].Destroy();
        }

        topPropItemList.Clear();
    }
}
