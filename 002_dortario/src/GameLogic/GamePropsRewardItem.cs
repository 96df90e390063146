/*
 * Grants one game prop reward, with a BasePropDetail as the source of its id, count, name,
 * description, icon, background and quality. The detail comes either from the constructor or from
 * OnCreate, which builds it from the base PropId and Count. AddCount and MultiplyCount change both
 * the base count and the detail so the two stay equal. RewardGet either adds the prop straight to
 * the backpack or picks a per-type path that multiplies the detail, plays a fly animation and, for
 * piece types, grants the items itself. OnClick opens a detail window for a few prop types and
 * defers to the base class for the rest.
 */
using Dortario.PB;
using UnityEngine;

namespace GameLogic
{
    public class GamePropsRewardItem : BaseRewardItem
    {
        public BasePropDetail PropDetail { get; private set; }

        /// <summary>
        /// Reads through PropDetail, so it throws until a constructor or OnCreate has set the
        /// detail.
        /// </summary>
        public GamePropsTypeEnum PropType => PropDetail.PropType;

        /// <summary>
        /// Leaves PropDetail null until OnCreate fills it.
        /// </summary>
        public GamePropsRewardItem() { }

        public GamePropsRewardItem(BasePropDetail propDetail)
        {
            PropDetail = propDetail;
        }

        protected override void OnCreate()
        {
            PropDetail = BasePropDetail.Create(PropId, Count);
        }

        protected override int GetAwardPropId()
        {
            return PropDetail.AwardPropID;
        }

        protected override double GetAwardPropCount()
        {
            return PropDetail.AwardPropCount;
        }

        protected override string GetName()
        {
            return PropDetail.GetName();
        }

        protected override string GetDesc()
        {
            return PropDetail.GetDesc();
        }

        protected override string GetIconPath()
        {
            return PropDetail.GetIconPath();
        }

        protected override string GetIconBgPath()
        {
            return PropDetail.GetQualityBgPath();
        }
        public override EquipQuality GetQuality()
        {
            // Maps the prop quality onto the equipment scale as quality × 10 + 1; for example, a
            // PropQuality of 2 gives the EquipQuality value 21.
            return (EquipQuality)((int)PropDetail.PropQuality * 10 + 1);
        }
        

        public override void AddCount(double count)
        {
            base.AddCount(count);
            // Both counts are scaled, because the base display count and the detail's award count
            // are read separately.
            PropDetail.AddCount(count);
        }

        public override void MultiplyCount(double times)
        {
            base.MultiplyCount(times);
            PropDetail.MultiplyCount(times);
        }
        
        public override void RewardGet(bool showAnimOrEffect,
            double multiple = 1,
            Vector3 startPos = default,
            Vector3 endPos = default, bool onlyShowAnim = false)
        {
            // With no detail, nothing is granted or animated.
            if (PropDetail == null)
                return;
            // Without effects, onlyShowAnim means nothing happens at all. Otherwise the multiple
            // is handed to AddProps and the detail itself is left unscaled.
            if (!showAnimOrEffect)
            {
                if (onlyShowAnim)
                {
                    return;
                }
                GameEntity.BackpackCtrl.AddProps(PropDetail, multiple);
                return;
            }
            // Most effect branches call PropDetail.MultiplyCount, which changes the stored detail.
            // Each further call therefore scales it again: a count of 10 with a multiple of 2
            // becomes 20, and then 40 on a second call.
            switch (PropDetail.PropType)
            {
                //播放获取上方资源条动画的道具
                //货币
                case GamePropsTypeEnum.Currency:
                //  齿轮材料
                case GamePropsTypeEnum.GearMaterial:
                //  关键物品
                case GamePropsTypeEnum.PropChest:
                //  时间型收益
                case GamePropsTypeEnum.CurrencyTimeIncome:
                //  蓝图箱子
                case GamePropsTypeEnum.BlueprintChest:
                //  专精等级材料
                case GamePropsTypeEnum.ProficiencyLvMaterial:
                // 次数型道具
                case GamePropsTypeEnum.UpgradeProp:
                // 抽卡道具
                case GamePropsTypeEnum.DrawCoin:
                // 随机印记
                case GamePropsTypeEnum.RandomPrint:
                // 喵币
                case GamePropsTypeEnum.FestivalActivityCoin:
                // 零件碎片
                case GamePropsTypeEnum.GearPiece:
                // 皮肤礼包
                case GamePropsTypeEnum.SkinPack:
                case GamePropsTypeEnum.ActivityCurrency:
                case GamePropsTypeEnum.ActivityPoint:
                    // No backpack call is made here; the scaled count and the onlyShowAnim flag go
                    // to PlayPropFly, keyed by AwardPropID.
                    PropDetail.MultiplyCount(multiple);
                    GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)PropDetail.AwardPropID, startPos, PropDetail.AwardPropCount, null, onlyShowAnim);
                    break;
                // 普通监工卡
                case GamePropsTypeEnum.SupervisorCommonTicket:
                // 紫卡监工卡
                case GamePropsTypeEnum.SupervisorPremiumTicket:
                    PropDetail.MultiplyCount(multiple);
                    // The ticket types fly under their own PropID rather than AwardPropID.
                    GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)PropDetail.PropID, startPos, PropDetail.AwardPropCount, null, onlyShowAnim);
                    break;
                // 监工碎片
                case GamePropsTypeEnum.SupervisorSystemPiece:
                    PropDetail.MultiplyCount(multiple);
                    if (!onlyShowAnim)
                    {
                        var supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(PropDetail.PropID);
                        // The piece count is truncated to int, so 3.7 adds 3 pieces. isBreak
                        // reports that some pieces were converted, which triggers the tip.
                        GameEntity.Supervisor.TryAddPiece(supervisorId, (int)PropDetail.AwardPropCount, out var isBreak);
                        if (isBreak)
                        {
                            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Supervisor_MaxStarConvertToOthers"));
                        }
                    }

                    // Passes true, so the flight is display only, because the pieces were already
                    // added above when onlyShowAnim is false.
                    GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)PropDetail.PropID, startPos, PropDetail.AwardPropCount, null, true);
                    break;
                // 点击打开获取的道具
                //双倍抽卡道具
                case GamePropsTypeEnum.OperationBox:
                    // No animation plays, and the multiple goes to AddProps instead of scaling the
                    // detail.
                    if (!onlyShowAnim)
                    {
                        GameEntity.BackpackCtrl.AddProps(PropDetail, multiple);
                    }
                    break;
                // 机械臂随机碎片
                case GamePropsTypeEnum.RandomDevicePiece:
                    PropDetail.MultiplyCount(multiple);
                    // The detail must be a RandomDevicePieceDetail, or the as-cast yields null and
                    // the loop throws.
                    var devicePieceDetail = PropDetail as RandomDevicePieceDetail;
                    // Each drawn piece flies to the target for this item's PropId and is added on
                    // its own, with no multiple.
                    foreach (var item in devicePieceDetail.GetDrawResults())
                    {
                        GameEntity.FlyAnim.PlayPiece(item, startPos, GameEntity.FlyAnim.GetAnimTargetPos(PropId));
                        if (!onlyShowAnim)
                        {
                            GameEntity.BackpackCtrl.AddProps(item);
                        }
                    }
                    break;
                // 监工随机碎片
                case GamePropsTypeEnum.RandomManagerPiece:
                    PropDetail.MultiplyCount(multiple);
                    // Needs a RandomManagerPieceDetail for the same reason as the device case.
                    var managerPieceDetail = PropDetail as RandomManagerPieceDetail;
                    foreach (var item in managerPieceDetail.GetDrawResults())
                    {
                        GameEntity.FlyAnim.PlayPiece(item, startPos, GameEntity.FlyAnim.GetAnimTargetPos(PropId));
                        if (!onlyShowAnim)
                        {
                            GameEntity.BackpackCtrl.AddProps(item);
                        }
                    }
                    break;
                // 机械臂碎片
                case GamePropsTypeEnum.DevicePiece:
                // 监工碎片
                case GamePropsTypeEnum.ManagerPiece:
                    // The multiple is not applied on this path; the piece flies and is added at
                    // its stored count.
                    GameEntity.FlyAnim.PlayPiece(PropDetail, startPos, GameEntity.FlyAnim.GetAnimTargetPos(PropId));
                    if (!onlyShowAnim)
                    {
                        GameEntity.BackpackCtrl.AddProps(PropDetail);
                    }
                    break;
                case GamePropsTypeEnum.WeeklyRankPoint:
                    // Outside the InProgress state, weekly points are neither scaled nor animated,
                    // and they are not added anywhere.
                    if (GameEntity.DataCtrl.WeeklyRank.State == WeeklyRankState.InProgress)
                    {
                        PropDetail.MultiplyCount(multiple);
                        GameEntity.FlyAnim.PlayPropFly((PropsIdEnum)PropDetail.AwardPropID, startPos, PropDetail.AwardPropCount, null, onlyShowAnim);
                    }
                    break;
                // 红点奖励
                case GamePropsTypeEnum.ArenaFlag:
                // 收益增益（可获得额外收益）
                case GamePropsTypeEnum.IncomeAddition:
                // 获得随机伙伴
                case GamePropsTypeEnum.RandomPet:
                // 副本门票
                case GamePropsTypeEnum.DungeonTicket:
                // 雕像材料
                case GamePropsTypeEnum.Statue:
                // 宠物箱子
                case GamePropsTypeEnum.PetChest:
                // 战术装备箱子
                case GamePropsTypeEnum.TacticalEquipChest:
                // 装饰品（限时道具，奖励道具）
                case GamePropsTypeEnum.Decoration:
                // 活动积分
                case GamePropsTypeEnum.ActRankIntegral:
                // 商城代币（仅外显）
                case GamePropsTypeEnum.StoreToken:
                // 解锁道具
                case GamePropsTypeEnum.UnlockParam:
                // The listed types share the default. They log an error, get no animation and
                // still reach the backpack with the multiple unless onlyShowAnim is set.
                default:
                    Debug.LogError("请补充该道具类型获得时对应的动画逻辑");
                    if (!onlyShowAnim)
                    {
                        GameEntity.BackpackCtrl.AddProps(PropDetail, multiple);
                    }
                    break;
            }
        }

        public override void OnClick(params object[] args)
        {
            switch (PropDetail.PropType)
            {
                case GamePropsTypeEnum.BlueprintChest:
                    GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
                    {
                        win.InitView(PropDetail.AwardPropID);
                    });
                    break;
                case GamePropsTypeEnum.Decoration:
                    GameEntity.UICtrl.OpenWindow<UIChristmasTreeInfoWindow>(win =>
                    {
                        win.InitView();
                    });
                    break;
                case GamePropsTypeEnum.RolePiece:
                    GameEntity.UICtrl.OpenWindow<UISkinDetailDisplayWindow>(win =>
                    {
                        // For role pieces, the window gets the first config parameter of the base
                        // PropId.
                        win.InitView(GamePropCfgHelper.GetPropParams(PropId)[0]);
                    });
                    break;
                case GamePropsTypeEnum.SkinPack:
                    GameEntity.UICtrl.OpenWindow<UISkinPackDetailWindow>(win =>
                    {
                        win.InitView(PropDetail.PropID);
                    });
                    break;
                case GamePropsTypeEnum.SupervisorSystemPiece:
                    var supervisorId = SupervisorConfigHelper.GetSupervisorIdByPieceId(PropDetail.PropID);
                    var piecePackWindow = GameEntity.UICtrl.GetOpenWindow<UISupervisorPiecePackWindow>();
                    // When the piece-pack window is open, it is closed and passed to the details
                    // window as the back target; otherwise the details window opens with no back
                    // target.
                    if (piecePackWindow != null && piecePackWindow.IsOpening)
                    {
                        piecePackWindow.ToCloseWindow();
                        GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>(win =>
                        {
                            win.RefreshWindowWithBack(supervisorId, piecePackWindow);
                        });
                    }
                    else
                    {
                        GameEntity.UICtrl.OpenWindow<UISupervisorCharacterDetailsWindow>(win =>
                        {
                            win.RefreshWindowWithoutBack(supervisorId);
                        });
                    }

                    break;
                default:
                    base.OnClick(args);
                    break;
            }
        }
    }
}
