/*
 * A single reward tile with two layouts: a plain prop icon, or a blueprint with a background and
 * an icon. The BaseRewardItem overload picks the layout by runtime type and keeps the item for
 * taps. The PrintInfoWithCount overload always uses the blueprint layout, takes its sprites and
 * icon colour from blueprint config, and turns taps off. A tap reaches the stored item only while
 * showTip is set.
 */
using Dortario.Framework;

namespace ET
{
    /// <summary>
    /// 通用道具（通天塔和深渊共用）
    /// </summary>
    public class UIDungeonPropItem : UIElement
    {
        [UIViewBinding]
        private uiUIDungeonPropItem ui;

        private BaseRewardItem item;
        private PrintInfoWithCount printInfoWithCount;

        private bool showTip;

        protected override async ETTask OnAwake()
        {
            ui.btn.AddListener(OnClickBtn);
        }

        protected override void OnDestroy()
        {
            item = null;
        }

        public void InitView(BaseRewardItem item, bool showTip = true)
        {
            this.item = item;
            this.showTip = showTip;
            // Blueprint rewards have their own background sprite, so they use PrintNode; every
            // other reward type uses the single icon under propNode.
            if (item is BlueprintRewardItem)
            {
                ui.propNode.SetActive(false);
                ui.PrintNode.SetActive(true);
                ui.printIcon.SetSpritePath(item.IconPath);
                ui.printBg.SetSpritePath(item.IconBgPath);
                // count sits outside both nodes, so it is written in either layout.
                ui.count.SetCurrencyCountText(item.AwardPropCount);
            }
            else
            {
                ui.propNode.SetActive(true);
                ui.PrintNode.SetActive(false);
                ui.icon.SetSpritePath(item.IconPath);
                ui.count.SetCurrencyCountText(item.AwardPropCount);
            }
        }

        public void InitView(PrintInfoWithCount info)
        {
            this.printInfoWithCount = info;
            // With showTip false, OnClickBtn returns early, so an item kept from an earlier
            // BaseRewardItem call is never used.
            this.showTip = false;
            ui.propNode.SetActive(false);
            ui.PrintNode.SetActive(true);
            ui.printBg.SetSpritePath(BlueprintCfgHelper.GetPrintBgPath(printInfoWithCount.info.BlueprintId));
            ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(printInfoWithCount.info.BlueprintId));
            // Only this overload tints printIcon; the other overload sets the sprite but leaves
            // the colour as it was.
            ui.printIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(printInfoWithCount.info.BlueprintId));
            ui.count.SetText(printInfoWithCount.count.ToString());
            
        }

        private void OnClickBtn()
        {
            if (!showTip)
            {
                return;
            }
            // The null check covers a tile that was only ever set through the PrintInfoWithCount
            // overload.
            item?.OnClick(transform);
        }
    }
}
