/*
 * Shows one first-time reward with its icon, its amount and a received overlay. The caller passes
 * the received state in; this class does not read it from the data service. Tapping opens the prop
 * bubble for the reward id.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.PB;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;

    public class UIDungeonFirstTimeReward : Dortario.Framework.UIElement
    {
        [Dortario.Framework.UIViewBindingAttribute]
        private uiUIDungeonFirstTimeReward ui;
        
        private readonly Dortario.Game.DungeonDataService dataService = GameEntity.DataCtrl.Dungeon;
        private int currentRewardId;
            
        protected override async ETTask OnAwake()
        {
            ui.Button.AddListener(OnClickButton);
        }

        protected override void OnDestroy()
        {
        }
        
        public void InitView(int rewardId, int rewardNumber, bool receivedFlag)
        {
            this.currentRewardId = rewardId;
            ui.Icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(rewardId));
            ui.Number.SetText($"x{rewardNumber}");
            
            RefreshView(receivedFlag);
        }

        public void RefreshView(bool receivedFlag)
        {
            ui.ReceivedArea.SetActive(receivedFlag);
        }
        
        private void OnClickButton()
        {
            // An active ReceivedArea means the reward was received, and then a tap does nothing.
            if (ui.ReceivedArea.gameObject.activeSelf)
            {
                return;
            }
            
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(this.currentRewardId, this.transform);
        }
    }
