/*
 * Result window that lists the tactical equipment enhanced successfully. Each entry is a pooled
 * item element, and the items fade in one after another before the confirm button appears. OnAwake
 * starts RefreshUI without awaiting it. Confirm simply closes the window, and OnDestroy destroys
 * every pooled item.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using Object = UnityEngine.Object;

namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UIUpgradeTacticalsResultWindow)]
    public class UIUpgradeTacticalsResultWindow: UIWindow
    {
        [UIViewBinding] private uiUIUpgradeTacticalsResultWindow ui;
        private List<UITacticalEquipUpgradeItem> tacticalItems = new List<UITacticalEquipUpgradeItem>();
		
        protected override async ETTask OnAwake()
        {
            ui.ConfirmBtn.onClick.AddListener(ToCloseWindow);
		    RefreshUI().Coroutine();
        }
        
        protected override void OnDestroy()
        {
            tacticalItems.ForEach(d => d.Destroy());
        }

        public async ETTask RefreshUI()
        {
            List<int> tacticalEquipIds = GameEntity.Tactical.GetSuccEnhanceTacticals();
            ui.ConfirmBtn.SetActive(false);
            // Only the shortfall is created, so the pool grows and never shrinks. When fewer ids
            // arrive the difference is negative and the loop makes nothing; for example, 5 ids and
            // 3 items create 2.
            int needInstantiateCount = tacticalEquipIds.Count - tacticalItems.Count;
            for (int i = 0; i < needInstantiateCount; i++)
            {
                UITacticalEquipUpgradeItem quipItem = await GameEntity.UICtrl.CreateElement<UITacticalEquipUpgradeItem>(
                    ui.Content.transform,
                    "Assets/ResBundles/Prefabs/UI/Explore/Tactical/UITacticalEquipUpgradeItem.prefab");
                tacticalItems.Add(quipItem);
            }

            Sequence sequence = DOTween.Sequence();
            for (int i = 0; i < tacticalItems.Count; i++)
            {
                // Items beyond the id count are hidden rather than destroyed, so a later refresh
                // can reuse them.
                tacticalItems[i].gameObject.SetActive(i < tacticalEquipIds.Count);
                if (i < tacticalEquipIds.Count)
                {
                    tacticalItems[i].UpdateInfoByTacticalEquip(tacticalEquipIds[i]);
                    // Append makes each fade start after the previous one ends, and hidden items
                    // add nothing to the sequence.
                    sequence.Append(tacticalItems[i].DoFade());
                }
            }
            
            // Runs after the last appended fade, so confirm appears only once every item has faded
            // in. With no ids, only this callback is in the sequence.
            sequence.AppendCallback(() =>
            {
                ui.ConfirmBtn.SetActive(true);
            });
            sequence.Play();
        }
    }
}
