/*
 * Shows one reward entry of the first dungeon: the reward icon, the amount and a score threshold,
 * all taken from a Data_Dungeon1Reward config. It then picks one of three visual states by
 * comparing the player's level count with the threshold and checking the received flag. InitView
 * must run before RefreshView or a click, because both read currentConfig.
 */
using Spine.Unity;
using ET;
using UnityEngine;
using UnityEngine.UI;

using Dortario.PB;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;

    public class UIDungeonDetailReward : Dortario.Framework.UIElement
    {
        [Dortario.Framework.UIViewBindingAttribute]
        private uiUIDungeonDetailReward ui; 
        /// <summary>
        /// The field initializer runs when the element is constructed, so
        /// GameEntity.DataCtrl.Dungeon must already exist at that point.
        /// </summary>
        private readonly Dortario.Game.DungeonDataService dataService = GameEntity.DataCtrl.Dungeon;
        private Data_Dungeon1Reward currentConfig;
        protected override async ET.ETTask OnAwake()
        {
            ui.RewardButton.AddListener(OnClickRewardButton);
        }
        
        protected override void OnDestroy()
        {
            
        }

        public void InitView(Data_Dungeon1Reward config)
        {
            currentConfig = config;
            ui.RewardIcon.SetSpritePath(GamePropCfgHelper.GetPropCfgByID(currentConfig.RewardId).iconPath);
            ui.RewardNumber.SetText($"x{currentConfig.RewardNumber}");
            // The config Id is shown as the score, and RefreshView uses the same Id as the level
            // threshold.
            ui.RewardScore.SetText(currentConfig.Id.ToString());
            RefreshView();
        }

        public void RefreshView()
        {
            int dungeonId = DungeonCfgHelper.GetDungeonId(SystemIDEnum.Dungeon1);
            // A dungeon id of -1 leaves every node as it was before the call.
            if (dungeonId == -1)
            {
                return;
            }

            bool received = dataService.GetReceivedReward(dungeonId, currentConfig.Id);
            // Example: with Id 5 and a level count of 7, an unreceived reward shows the claimable
            // node, the red dot and the Spine animation. A received one shows only the received
            // node. With a level count of 4, all four nodes are hidden.
            if (dataService.GetLevelCount(dungeonId) >= currentConfig.Id)
            {
                if (received == false)
                {
                    ui.CanReceiveNode.SetActive(true);
                    ui.ReceivedNode.SetActive(false);
                    ui.RedDot.SetActive(true);
                    ui.Spine.SetActive(true);
                }
                else
                {
                    ui.CanReceiveNode.SetActive(false);
                    ui.ReceivedNode.SetActive(true);
                    ui.RedDot.SetActive(false);
                    ui.Spine.SetActive(false);
                }
            }
            else
            {
                ui.CanReceiveNode.SetActive(false);
                ui.ReceivedNode.SetActive(false);
                ui.RedDot.SetActive(false);
                ui.Spine.SetActive(false);
            }
        }

        private void OnClickRewardButton()
        {
            // When the threshold is not reached yet, RefreshView hides both nodes, so a tap opens
            // the prop bubble. In the claimable and claimed states the tap does nothing here.
            if (ui.CanReceiveNode.gameObject.activeSelf || ui.ReceivedNode.gameObject.activeSelf)
            {
                return;
            }

            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(currentConfig.RewardId, transform);
        }
    }
