/*
 * One row of the wishing leaderboard. It shows the player's or an NPC's avatar, name, score and a
 * coloured rank badge. It also runs a conveyor on which pot elements repeatedly slide across and
 * get recycled through a queue. InitView starts a repeating timer after a delay staggered by rank,
 * and RefreshView can later update the shown data without touching the timer. OnDestroy removes
 * the timer by a key built from the last rank info and destroys the pots waiting in the queue.
 */
namespace Dortario.Game
{
    using ET;
    using System;
    using System.Collections.Generic;
    using DG.Tweening;
    using Google.Protobuf.Collections;
    using Sirenix.Utilities;
    using UnityEngine;

    public class UISlotMachineWishingRankItem: UIElement
    {
        [UIViewBinding]
        private uiUISlotMachineWishingRankItem ui;
        
        /// <summary>
        /// Avatar sub-element, awakened on the PlayerAvatar object before the row is used.
        /// </summary>
        private readonly CommonPlayerItem playerAvatarItem = new CommonPlayerItem();
        
        /// <summary>
        /// Pots that have finished their run and are hidden, reused before any new pot prefab is
        /// loaded.
        /// </summary>
        private readonly Queue<UISlotMachineWishingRankProduct> productItemQueue = new Queue<UISlotMachineWishingRankProduct>();
        
        /// <summary>
        /// Last rank info shown; OnDestroy builds the timer key from its rankId, so InitView or
        /// RefreshView must have set it first.
        /// </summary>
        private ActSlotMachineRankInfo currentRankInfo;

        /// <summary>
        /// Set in OnDestroy so that a delayed callback firing after destruction does not register
        /// the repeating timer.
        /// </summary>
        private bool isDestroyed;

        protected override async ETTask OnAwake()
        {
            await playerAvatarItem.Awake(ui.PlayerAvatar.gameObject, null);
        }

        protected override void OnDestroy()
        {
            isDestroyed = true;
            // Same key format as in InitView, so this removes the row's pot timer.
            GameEntity.TimerCtrl.RemoveTimerByKey(string.Format("UISlotMachineWishingRankItem{0}", currentRankInfo.rankId));
            playerAvatarItem.Destroy();
            productItemQueue.ForEach(e => e.Destroy());
            productItemQueue.Clear();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="rankInfo"></param>
        public void InitView(ActSlotMachineRankInfo rankInfo)
        {
            // The start is staggered by rankId times 0.5 s; for example, rank 3 waits 1.5 s. After
            // that a pot is launched every 2 s, with a repeat count of -1.
            GameEntity.TimerCtrl.Delay(rankInfo.rankId * 0.5f, () =>
            {
                if (!isDestroyed)
                {
                    GameEntity.TimerCtrl.AddTimer(string.Format("UISlotMachineWishingRankItem{0}", rankInfo.rankId), 2f, -1, () => PlayProductAnimation().Coroutine());
                }
            });
            RefreshView(rankInfo);
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="rankInfo"></param>
        public void RefreshView(ActSlotMachineRankInfo rankInfo)
        {
            currentRankInfo = rankInfo;
            // The entry with npcId 9999 is shown as the local player, with their name, avatar,
            // self marker, green conveyor and current role. Every other entry uses the NPC name, a
            // grey conveyor and role 1.
            if (currentRankInfo.npcId == 9999)
            {
                playerAvatarItem.UpdateSelfInfo();
                ui.IsSelfTip.SetActive(true);
                ui.PlayerName.SetText(GameEntity.DataCtrl.PlayerData.GetName());
                ui.ConveyorSpine.SetSkin("green");
                // An empty equipment map shows the role with no equipped slots.
                ui.CharacterSpine.ShowPlayerRoleSpine(GameEntity.DataCtrl.PlayerData.GetCurrentRoleId(), new MapField<int, EquipSlotData>());
            }
            else
            {
                playerAvatarItem.UpdateInfo(1, 0, false);
                ui.IsSelfTip.SetActive(false);
                ui.PlayerName.SetText(GameEntity.DataCtrl.SlotMachine.GetRankNpcName(rankInfo.npcId));
                ui.ConveyorSpine.SetSkin("grey");
                ui.CharacterSpine.ShowPlayerRoleSpine(1, new MapField<int, EquipSlotData>());
            }
            
            // The band animation loops on track 0 for both kinds of entry.
            ui.ConveyorSpine.Play("band", 0, true);
            ui.Score.SetCurrencyCountText(rankInfo.npcScore);
            // Ranks 1 to 3 get their own colours and the suffixes st, nd and rd; any other rank
            // uses the fourth colour pair and "th", so rank 4 shows "4th".
            switch (currentRankInfo.rankId)
            {
                case 1:
                    ui.RankBackground.SetColor("FFE223".HexToColor());
                    ui.RankText.SetColor("AD4900".HexToColor());
                    ui.RankText.SetText($"{currentRankInfo.rankId}st");
                    break;
                case 2:
                    ui.RankBackground.SetColor("BBE6FF".HexToColor());
                    ui.RankText.SetColor("526689".HexToColor());
                    ui.RankText.SetText($"{currentRankInfo.rankId}nd");
                    break;
                case 3:
                    ui.RankBackground.SetColor("FF8A7A".HexToColor());
                    ui.RankText.SetColor("7D3636".HexToColor());
                    ui.RankText.SetText($"{currentRankInfo.rankId}rd");
                    break;
                default:
                    ui.RankBackground.SetColor("757EBF".HexToColor());
                    ui.RankText.SetColor("4A4682".HexToColor());
                    ui.RankText.SetText($"{currentRankInfo.rankId}th");
                    break;
            }
        }

        private async ETTask PlayProductAnimation()
        {
            // Nothing is spawned while the row is inactive in the hierarchy, so a hidden window
            // does not build up pots.
            if (!ui.gameObject.activeInHierarchy)
            {
                return;
            }

            if (!productItemQueue.TryDequeue(out var productItem))
            {
                // The prefab loads asynchronously, so the new pot is awaited before it is used.
                productItem = await GameEntity.UICtrl.CreateElement<UISlotMachineWishingRankProduct>(ui.ProductArea.transform, "Assets/ResBundles/Prefabs/UI/SlotMachine/Act9/UISlotMachineWishingRankProduct.prefab");
            }

            // Reused pots were hidden when they were queued, so they are reactivated and their
            // idle loop and shadow restored.
            productItem.SetActivatedState(true);
            productItem.PlayIdleAnimation();

            // The pot starts at the start marker and only x is tweened, so it travels at the start
            // marker's height over 5 s at constant speed.
            productItem.transform.position = ui.StartPosition.position;
            productItem.transform.DOMoveX(ui.EndPosition.position.x, 5f)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    // After arriving, the pot plays its start animation and is then hidden and
                    // queued for reuse. With a launch every 2 s and 5 s of travel, pots launched
                    // at 0, 2 and 4 s all exist before the first can return, so at least three are
                    // created.
                    productItem.PlayStartAnimation(() =>
                    {
                        productItem.SetActivatedState(false);
                        productItemQueue.Enqueue(productItem);
                    });
                });
        }

        
    }
}
