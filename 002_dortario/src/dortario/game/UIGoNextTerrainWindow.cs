/*
 * Shows the move-to-next-terrain panel: the current and next map, the supervisor upgrade rates,
 * the income multiple the next map requires, the unlock and reward items, and a cost button that
 * performs the unlock. OnAwake wires the buttons. RefreshUI rebuilds every section from the
 * current scene index in GameEntity.DataCtrl.TerrainData, reading the config of that scene and of
 * the scene one above it. Reward items are spawned on demand into a list that is kept and reused
 * across refreshes, and they are destroyed only in OnDestroy. While the window is open, coin
 * changes re-run just the button section, and a click re-checks the unlock conditions before
 * unlocking, entering the new terrain and closing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UIGoNextTerrainWindow)]
    public class UIGoNextTerrainWindow : UIWindow
    {
        /// <summary>
        /// Widget references bound from the prefab; every UI access in this class goes through this
        /// holder.
        /// </summary>
        [UIViewBinding] private uiUIGoNextTerrainWindow m_UIUI;
        /// <summary>
        /// Outline of the cost label. RefreshBtn switches it between the two colors below,
        /// depending on whether the unlock is both allowed and affordable.
        /// </summary>
        private Text2DOutline costOutline;
        private readonly string enoughOutlineColor = "#23672A";
        private readonly string notEnoughOutlineColor = "#494949";
        
        /// <summary>
        /// Looping finger tween. It is kept so EndMoveFinger can kill it and BeginMoveFinger can
        /// avoid starting a second one.
        /// </summary>
        private Sequence seqFinger;
        /// <summary>
        /// Pool of spawned unlock and reward items. It only grows; slots beyond the current count
        /// are deactivated rather than destroyed.
        /// </summary>
        private List<UIGoNextTerrainItem> itemList = new List<UIGoNextTerrainItem>();
        /// <summary>
        /// Outline of the current income text, recolored by whether the income requirement is met.
        /// </summary>
        private Text2DOutline curIncomeOutline;

        /// <summary>
        /// Registers the listeners once and caches the two outline components that later refreshes
        /// write to.
        /// </summary>
        protected override async ETTask OnAwake()
        {
            this.m_UIUI.Close.onClick.AddListener(ToCloseWindow);
            this.m_UIUI.GoNext_CostButton.Btn.onClick.AddListener(OnClickGoNextTerrain);
            this.m_UIUI.Info.onClick.AddListener(OnClickInfo);
            this.m_UIUI.bubbleMaskBtn.AddListener(OnClickBubbleMaskBtn);
            costOutline = m_UIUI.Cost.GetComponent<Text2DOutline>();
            curIncomeOutline = m_UIUI.CurIncomeTxt.GetComponent<Text2DOutline>();
        }

        protected override void OnDestroy()
        {
            // Items are tracked here, so they are destroyed explicitly before the list is dropped.
            itemList.ForEach(x => x.Destroy());
            itemList.Clear();
            itemList = null;
        }

        protected override async ETTask OnAfterHide()
        {
            // Hides any open tooltip bubble, so it is not still showing when the window next
            // appears.
            m_UIUI.bubble.SetActive(false);
        }

        /// <summary>
        /// Rebuilds all sections. The next-terrain config is read as CurrentScene + 1 and is only
        /// used when the current terrain is not the highest opened one.
        /// </summary>
        public void RefreshUI()
        {
            // 当前地图
            Data_TerrainCfg currTerrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
            // 下一个地图
            Data_TerrainCfg nextTerrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene + 1);
            if (currTerrainCfg != null)
            {
                m_UIUI.CurrentImg.SetSpritePath(currTerrainCfg.MapPath);
                m_UIUI.CurrentName.SetTextID(currTerrainCfg.Name);
            }
            // 右下角前往按钮相关
            RefreshBtn();
            // isEndTerrain drives every branch below: the hidden center, the locked placeholder
            // image, and the early returns in the section refreshers.
            bool isEndTerrain = TerrainCfgHelper.CurrIsOpenHighestTerrain();
            
            ColorUtility.TryParseHtmlString(isEndTerrain ? "#FFFFFF" : "#9C9C9C", out Color newColor);

            m_UIUI.Center.gameObject.SetActive(!isEndTerrain);
            m_UIUI.NextImg.color = newColor;
            
            
            if (!isEndTerrain)
            {
                m_UIUI.GoNext_CostButton.Cost = nextTerrainCfg.UnlockNeedCoin;
                m_UIUI.NextImg.SetSpritePath(nextTerrainCfg.MapPath);
                m_UIUI.NextName.SetTextID(nextTerrainCfg.Name);
            }
            else
            {
                // On the last terrain, the next slot shows a fixed locked-stage sprite and name
                // key instead of config data.
                m_UIUI.NextImg.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Map/Common/Img_Map_StageLocked.png");
                m_UIUI.NextName.SetTextID("TerrainName0");
            }
            
            // 助手解锁的升级属性能力
            RefreshUpgradeInfo(currTerrainCfg, isEndTerrain);
            // 下一个地图的解锁需求
            RefreshNextRequireIncomeNode(currTerrainCfg, isEndTerrain);
            // Started without awaiting, because the item section may await prefab creation and can
            // finish after RefreshUI returns.
            RefreshUnlockAndRewardNode(nextTerrainCfg, isEndTerrain).Coroutine();
        }
        
        /// <summary>
        /// 助手解锁的升级属性能力
        /// </summary>
        private void RefreshUpgradeInfo(Data_TerrainCfg currTerrainCfg, bool isEndTerrain)
        {
            // The row is visible only when the supervisor is available and a next terrain exists.
            // If the supervisor is unavailable, the texts are still filled but stay hidden.
            m_UIUI.UpgradePropInfo_HorizontalLayoutGroup.SetActive(GameEntity.Supervisor.IsSupervisorAvailable && !isEndTerrain);
            if(isEndTerrain)
                return;
            double currUpgradePropRate = GameEntity.Supervisor.GetAllUpgradePropRate(currTerrainCfg.Id);
            double nextUpgradePropRate = GameEntity.Supervisor.GetAllUpgradePropRate(currTerrainCfg.Id + 1);
            // Only the current rate is floored at 1, so a rate of 0.3 is shown as 1/h; the next
            // rate is shown as is.
            currUpgradePropRate = Math.Max(1, currUpgradePropRate);
            m_UIUI.CurUpgradePropText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(currUpgradePropRate) + "/h");
            m_UIUI.RequireUpgradePropText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(nextUpgradePropRate) + "/h");
        }
        
        /// <summary>
        /// 下一个地图的解锁需求
        /// </summary>
        private void RefreshNextRequireIncomeNode(Data_TerrainCfg currTerrainCfg, bool isEndTerrain)
        {
            m_UIUI.NextRequireIncomeNode_HorizontalLayoutGroup.SetActive(!isEndTerrain);// 已解锁最后一个地图，不显示
            if(isEndTerrain)
                return;
            // Income excludes the terrain upgrade part and is floored at 1, so the displayed
            // multiple is never below x100%.
            double currTotalIncomeRateNotContainTerrainUpgrade = GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade();
            currTotalIncomeRateNotContainTerrainUpgrade = Math.Max(1, currTotalIncomeRateNotContainTerrainUpgrade);
            m_UIUI.CurIncomeTxt.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(currTotalIncomeRateNotContainTerrainUpgrade * 100) + "%");
            // Compares the percentage with Multiples[1], so Multiples needs at least two entries.
            // For example, a rate of 1.5 gives 150, which meets a requirement of 150 but not 200.
            var isReachRequirement = currTotalIncomeRateNotContainTerrainUpgrade * 100 >= currTerrainCfg.Multiples[1];
            
            // The text and its outline each switch between a met pair and an unmet pair of colors.
            var textColor = isReachRequirement ? "85FF4F" : "FF5050";
            m_UIUI.CurIncomeTxt.SetColor(ColorUtils.HexToColor(textColor));
            textColor = isReachRequirement ? "203617" : "661D1B";
            curIncomeOutline.OutlineColor = ColorUtils.HexToColor(textColor);
            m_UIUI.RequireIncomeTxt.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(currTerrainCfg.Multiples[1]) + "%");
        }
        
        /// <summary>
        /// 解锁奖励
        /// </summary>
        private async ETTask RefreshUnlockAndRewardNode(Data_TerrainCfg nextTerrainCfg, bool isEndTerrain)
        {
            m_UIUI.NextRequireIncomeNode_HorizontalLayoutGroup.SetActive(!isEndTerrain);// 已解锁最后一个地图，不显示
            if(isEndTerrain) 
                return;
            int[] rewardIds = nextTerrainCfg.unlockRewardIds;
            double[] rewardCounts = nextTerrainCfg.unlockRewardCounts;
            int[] unlockSystems = nextTerrainCfg.UnlockSystems;
            
            // 将超级助手相关的奖励往前排
            SortRewardIds(ref rewardIds, ref rewardCounts);
            
            // Systems take the first slots and rewards take the rest. For example, 2 systems and 3
            // rewards give allCount 5, and slot 3 reads rewardIds[3 - 2] = rewardIds[1].
            int allCount = rewardIds.Length + unlockSystems.Length;
            
            // Only the shortfall is created, and it is awaited before filling so that itemList
            // covers every slot.
            var needCreateCount = allCount - itemList.Count;
            if (needCreateCount > 0)
            {
                await CreateElement(needCreateCount);
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];
                if (i < allCount)
                {
                    item.SetActivatedState(true);
                    if (i < unlockSystems.Length)
                    {
                        item.InitSystem(unlockSystems[i], OnOpenBubble);
                    }
                    else
                    {
                        item.InitProp(rewardIds[i-unlockSystems.Length], rewardCounts[i-unlockSystems.Length], OnOpenBubble);
                    }
                }
                else
                {
                    // Surplus pooled items are hidden rather than destroyed, so a later refresh
                    // can reuse them.
                    item.SetActivatedState(false);
                }
            }
            // Forces the content layout to update now, so sizes are correct in the same frame
            // after items are toggled.
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.m_UIUI.content_HorizontalLayoutGroup.transform as RectTransform);
        }
        
        /// <summary>
        /// 将超级助手相关的奖励往前排
        /// </summary>
        private void SortRewardIds(ref int[] unlockRewardIds, ref double[] rewardCounts)
        {
            // Stable partition: supervisor premium tickets move to the front and everything else
            // keeps its relative order, with each count moving alongside its id. For example, ids
            // [5, 9, 7] where only 9 is a ticket become [9, 5, 7]. The arrays are rewritten
            // element by element; null input or mismatched lengths leave them untouched.
            if(unlockRewardIds == null || rewardCounts == null)
                return;
            if (unlockRewardIds.Length != rewardCounts.Length)
            {
                Debug.LogError($"UIGoNextTerrainWindow.SortRewardIds() rewardIds 和 rewardCounts 长度不一致");
                return;
            }
            List<(int, double)> preferredEntities = new List<(int, double)>();
            List<(int, double)> otherEntities = new List<(int, double)>();

            for (int i = 0; i < unlockRewardIds.Length; i++)
            {
                (int, double) item = (unlockRewardIds[i], rewardCounts[i]);
                if (GamePropCfgHelper.GetPropType(unlockRewardIds[i]) == GamePropsTypeEnum.SupervisorPremiumTicket)
                {
                    preferredEntities.Add(item);
                }
                else
                {
                    otherEntities.Add(item);
                }
            }
            preferredEntities.AddRange(otherEntities);
            
            for (int i = 0; i < preferredEntities.Count; i++)
            {
                unlockRewardIds[i] = preferredEntities[i].Item1;
                rewardCounts[i] = preferredEntities[i].Item2;
            }
        }

        /// <summary>
        /// Spawns items one at a time under the content group, awaiting each one so itemList order
        /// matches creation order.
        /// </summary>
        private async ETTask CreateElement(int needCreateCount)
        {
            for (int i = 0; i < needCreateCount; i++)
            {
                UIGoNextTerrainItem item = await GameEntity.UICtrl.CreateElement<UIGoNextTerrainItem>(m_UIUI.content_HorizontalLayoutGroup.transform, "Assets/ResBundles/Prefabs/UI/Terrain/UIGoNextTerrainItem.prefab");
                itemList.Add(item);
            }
        }

        /// <summary>
        /// Shows the shared tooltip 0.8 units above the tapped item. The text is rebuilt before its
        /// container, so the container's size reflects the new text; the shadow then copies that
        /// size.
        /// </summary>
        private void OnOpenBubble(string name, Vector3 pos)
        {
            m_UIUI.bubble.SetActive(true);
            m_UIUI.bubble.position = pos + Vector3.up * 0.8f;
            m_UIUI.bubbleTxt_MyText.SetTextID(name);
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.m_UIUI.bubbleTxt_MyText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.m_UIUI.bubbleWidth_Image.rectTransform);
            this.m_UIUI.bubbleShadowWidth.rectTransform.sizeDelta = this.m_UIUI.bubbleWidth_Image.rectTransform.sizeDelta;
        }

        /// <summary>
        /// Sets the go-next button's sprite, outline color, hint and cost. The active look, red dot
        /// and bouncing finger require both the unlock condition and enough coins. The tip is
        /// chosen in this order: highest terrain, then non-task unlock (showing the device max
        /// level), otherwise the task hint. Whenever the unlock condition holds, the later
        /// SetTextID replaces that tip with the next terrain's name.
        /// </summary>
        private void RefreshBtn()
        {
            int currScene = GameEntity.DataCtrl.TerrainData.CurrentScene;
            bool canUnlockNextTerrain = TerrainCfgHelper.CanUnlockNextTerrain(currScene);
            bool currIsOpenHighestTerrain = TerrainCfgHelper.CurrIsOpenHighestTerrain();
            double needCoin = TerrainCfgHelper.GetTerrainCfg(currScene + 1).UnlockNeedCoin;
            bool isEnoughMoney = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, needCoin);
            var spritePath = (canUnlockNextTerrain && isEnoughMoney) ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png";
            ColorUtility.TryParseHtmlString((canUnlockNextTerrain && isEnoughMoney) ?enoughOutlineColor:notEnoughOutlineColor, out Color newColor);
            this.m_UIUI.GoNext_CostButton.Btn.image.SetSpritePath(spritePath);
            if (canUnlockNextTerrain && isEnoughMoney)
            {
                m_UIUI.RedDot.gameObject.SetActive(true);
                m_UIUI.RedDot.ShakeRedDot();
                m_UIUI.finger.gameObject.SetActive(true);
                BeginMoveFinger();
            }
            else
            {
                m_UIUI.RedDot.EndShakeRedDot();
                m_UIUI.RedDot.gameObject.SetActive(false);
                m_UIUI.finger.gameObject.SetActive(false);
                EndMoveFinger();
                
                if (currIsOpenHighestTerrain)
                {
                    m_UIUI.Tip.SetTextID("Tips_43");
                }
                else if(!TerrainCfgHelper.IsUnlockNextTerrainUseTask(-1))
                {
                    m_UIUI.Tip.SetTextID("UIGoNextTerrainWindow_6", DeviceCfgHelper.GetCurrTerrainDeviceMaxLevel());
                }
                else
                {
                    m_UIUI.Tip.SetTextID("UIGoNextTerrainWindow_0");
                }
            }
            if (canUnlockNextTerrain)
            {
                m_UIUI.Tip.SetTextID("UIGoNextTerrainWindow_2", TerrainCfgHelper.GetTerrainNameWithChapter(GameEntity.DataCtrl.TerrainData.CurrentScene + 1));
            }

            costOutline.OutlineColor = newColor;
            this.m_UIUI.Cost.SetCurrencyCountText(needCoin);
        }

        /// <summary>
        /// Re-checks both conditions at click time instead of relying on the button's look.
        /// </summary>
        private void OnClickGoNextTerrain()
        {
            int currScene = GameEntity.DataCtrl.TerrainData.CurrentScene;
            bool canUnlockNextTerrain = TerrainCfgHelper.CanUnlockNextTerrain(currScene);
            double needCoin = TerrainCfgHelper.GetTerrainCfg(currScene + 1).UnlockNeedCoin;
            bool isEnoughMoney = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, needCoin);
            
            if (canUnlockNextTerrain && isEnoughMoney)
            {
                // Unlocks and enters the new terrain, reports the finished and started scene
                // indices, then closes.
                GameEntity.BigMap.UnlockTerrain(currScene+1);
                GameEntity.GameSceneCtrl.EnterTerrain(currScene + 1, true);
                GameEntity.NativeCtrl.TrackAppLovinEvent("level_complete", new Dictionary<string, object>(){{"value",currScene}});
                GameEntity.NativeCtrl.TrackAppLovinEvent("level_start", new Dictionary<string, object>(){{"value",currScene+1}});
                ToCloseWindow();
            }
            else
            {
                // A failed unlock condition takes precedence over missing coins, and the tip shown
                // depends on whether unlocking uses tasks.
                if (!canUnlockNextTerrain)
                {
                    if (TerrainCfgHelper.IsUnlockNextTerrainUseTask(-1))
                    {
                        GameEntity.TipCtrl.Tip("Tips_51");
                    }
                    else
                    {
                        GameEntity.TipCtrl.Tip("Tips_2");
                    }
                }
                else if (!isEnoughMoney)
                {
                    // Missing coins are reported through the event system with the required
                    // amount, instead of a local tip.
                    GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough", 1, needCoin));
                }
            }
        }
        
        /// <summary>
        /// Returns early while a sequence is playing, so repeated refreshes do not stack tweens.
        /// Otherwise it moves the finger to local (0, 250, 0) over 0.6 s and back, looping forever.
        /// </summary>
        private void BeginMoveFinger()
        {
            if (this.seqFinger != null && this.seqFinger.IsPlaying())
                return;
            this.seqFinger = DOTween.Sequence();
            Transform transform = this.m_UIUI.finger.transform;
            this.seqFinger.Append(transform.DOLocalMove(new Vector3(0.0f, 250f, 0.0f), 0.6f));
            this.seqFinger.SetLoops(-1, LoopType.Yoyo);
            this.seqFinger.Play();
        }
        
        /// <summary>
        /// Stops the looping finger sequence when the button is not actionable.
        /// </summary>
        private void EndMoveFinger()
        {
            if (this.seqFinger != null && this.seqFinger.IsPlaying())
                this.seqFinger.Kill();
        }

        #region Events

        /// <summary>
        /// Coin changes only refresh the button section, and only while the window is open.
        /// </summary>
        [EventBinding("Event_Money_Change")]
        private void OnCoinCountChange(BaseEventArgs args)
        {
            if(IsOpening == false) return;
            RefreshBtn();
        }

        #endregion

        /// <summary>
        /// Opens the map window on top, leaving this one open.
        /// </summary>
        private void OnClickInfo()
        {
            GameEntity.UICtrl.OpenWindow<UIMapWindow>();
        }
        
        /// <summary>
        /// Tapping the mask around the bubble hides it.
        /// </summary>
        private void OnClickBubbleMaskBtn()
        {
            m_UIUI.bubble.SetActive(false);
        }
    }
}
