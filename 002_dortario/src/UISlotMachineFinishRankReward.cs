/*
 * Fills a scroll list with rank reward rows for the current terrain and runs a caller-supplied
 * callback when the go button is pressed. OnAwake finds a template row inside the content.
 * InitView stores the callback and starts CreateItem, which clones the template until there are
 * enough rows, fills the first rows from the config list and hides the rest. Rows are kept and
 * reused across later InitView calls.
 */
using System.Collections.Generic;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using UnityEngine;

    public class UISlotMachineFinishRankReward : UIElement
    {
        [UIViewBinding]
        private uiUISlotMachineFinishRankReward ui;
        private List<UISlotMachineRankRewardItem> itemList = new List<UISlotMachineRankRewardItem>();
        private GameObject prefab;
        private System.Action callBack;
        protected override async ETTask OnAwake()
        {
            ui.btnGo.AddListener(OnClickBtnGo);
            // The template lives inside the content it is cloned into, so it is kept inactive
            // except while cloning; if no child has this exact name, Find returns null and reading
            // gameObject throws.
            prefab = ui.rewardContent.transform.Find("#UISlotMachineRankRewardItem#").gameObject;
        }

        protected override void OnDestroy()
        {
            itemList.ForEach(x => x.Destroy());
        }

        public void InitView(System.Action callBack)
        {
            this.callBack = callBack;
            // CreateItem is not awaited, so InitView returns before any new rows are created or
            // filled.
            CreateItem().Coroutine();
        }
        
        private async ETTask CreateItem()
        {

            var list = SlotMachinecfgHelper.GetRankRewardsByTerrainId(GameEntity.Terrain.CurrentTerrainId);
            var count = list.Count;
            // The pool only grows: 5 entries with 3 rows creates 2 more, while 5 entries with 8
            // rows creates none and rows 5 to 7 are hidden in the loop below.
            if (count > itemList.Count)
            {
                var createCount = count - itemList.Count;
                await CreateRankItems(createCount);
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < count)
                {
                    item.InitView(list[i]);
                    item.SetActivatedState(true);
                }
                else
                {
                    item.SetActivatedState(false);
                }
            }
        }

        private async ETTask CreateRankItems(int needCount)
        {
            // Activating the template first makes every clone start active; deactivating it after
            // the loop keeps the template itself from showing as a row.
            prefab.SetActive(true);
            for (int i = 0; i < needCount; i++)
            {
                GameObject item = UnityEngine.Object.Instantiate(prefab, ui.rewardContent.transform);
                // Resets z, scale and rotation on each clone before the layout group places it.
                item.transform.SetLocalPositionZ(0);
                item.transform.localScale = Vector3.one;
                item.transform.localRotation = Quaternion.identity;

                var entity = new UISlotMachineRankRewardItem();
                await entity.Awake(item);
                itemList.Add(entity);

            }
            prefab.SetActive(false);
        }

        private void OnClickBtnGo()
        {
            // Runs the caller's callback first, then opens the slot machine window.
            callBack?.Invoke();
            GameEntity.SlotMachine.OpenWindow();
        }
    }
