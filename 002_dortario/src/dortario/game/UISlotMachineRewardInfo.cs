/*
 * Window that lists slot machine rewards as rows, one per reward type, filled from either the
 * regular reward table or the Christmas lottery table. Each entry point creates rows
 * asynchronously under the layout content and records them in its own dictionary keyed by reward
 * type. Entries of type Differ are skipped in both paths. Once a path has produced rows, later
 * calls to that path return without changing anything.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using System.Collections.Generic;
namespace Dortario.Game
{
    /// <summary>
    /// Binds this class to the UISlotMachineRewardInfo entry of the window enum.
    /// </summary>
    [UIWindowConfigBinding((int)UIWindowEnum.UISlotMachineRewardInfo)]
    public class UISlotMachineRewardInfo : UIWindow
    {
        [UIViewBinding]
        private uiUISlotMachineRewardInfo ui;
        
        /// <summary>
        /// Rows built from the regular reward table, one per reward type.
        /// </summary>
        private Dictionary<SlotMachineRewardType, UISlotMachineRewardItem> itemDic = new Dictionary<SlotMachineRewardType, UISlotMachineRewardItem>();
        
        /// <summary>
        /// Rows built from the Christmas lottery table, keyed by the type stored in each config
        /// value.
        /// </summary>
        private Dictionary<ChristmasSlotMachineRewardType, UISlotMachineRewardItem> itemDicChristmas = new Dictionary<ChristmasSlotMachineRewardType, UISlotMachineRewardItem>();

        protected override async ETTask OnAwake()
        {
            // The close button closes the window through the base class.
            ui.btnClose.AddListener(OnClickClose);
        }

        protected override void OnDestroy()
        {
            foreach (var kv in itemDic)
            {
                kv.Value.Destroy();
            }
            itemDic.Clear();
            itemDic = null;
        }

        public void InitView()
        {
            // Any row already present makes the call a no-op, so opening the view again does not
            // duplicate rows.
            if (itemDic.Count > 0)
            {
                return;
            }

            foreach (var kv in GameEntity.SlotMachine.GetSlotMachineRewardBaseData().rewardDic)
            {
                // Differ entries get no row.
                if (kv.Key != SlotMachineRewardType.Differ)
                {
                    // A type that already has a row has that row re-initialised instead of gaining
                    // a second row.
                    if (itemDic.TryGetValue(kv.Key, out var item))
                    {
                        item.InitView(kv.Value);
                    }
                    else
                    {
                        // Not awaited: the row is added to the dictionary only after its prefab
                        // finishes loading, so the loop can finish before any rows exist.
                        CreateItem(kv.Value).Coroutine();
                    }
                }
            }
        }
        
        public void InitViewByChristmasSlotMachine()
        {
            if (itemDicChristmas.Count > 0)
            {
                return;
            }
            // The dictionary key is not used; each row is keyed by ChristmasSlotMachineRewardType
            // from the config value, so two entries with the same type map to one key.
            foreach (var kv in ChristmasCfgHelper.LotteryItemDict)
            {
                if (kv.Value.ChristmasSlotMachineRewardType != ChristmasSlotMachineRewardType.Differ)
                {
                    if (itemDicChristmas.TryGetValue(kv.Value.ChristmasSlotMachineRewardType, out var item))
                    {
                        item.InitViewByChristmasSlotMachine(kv.Value);
                    }
                    else
                    {
                        CreateItemByChristmasSlotMachine(kv.Value).Coroutine();
                    }
                }
            }
        }

        private void OnClickClose() {
           ToCloseWindow();
        }

        private async ETTask CreateItem(Data_SlotMachineReward cfg)
        {
            // Parenting under the vertical layout content stacks the rows in the order their loads
            // complete.
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRewardItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineRewardItem.prefab");
            item.InitView(cfg);
            itemDic.Add(cfg.SlotMachineRewardType, item);
        }

        private async ETTask CreateItemByChristmasSlotMachine(Data_ChristmasLotteryItem cfg)
        {
            var item = await GameEntity.UICtrl.CreateElement<UISlotMachineRewardItem>(ui.content.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/UISlotMachineRewardItem.prefab");
            item.InitViewByChristmasSlotMachine(cfg);
            itemDicChristmas.Add(cfg.ChristmasSlotMachineRewardType, item);
        }
    }
}
