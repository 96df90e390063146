/*
 * Shows a dialog for buying pass progress in either the regular battle pass or one of several
 * event passes, chosen by a target type. A caller passes the type to InitView. InitView fills in
 * the needed experience, diamond cost and icon path from the matching controller and config
 * helper, then draws them. The buy button runs TryBuyLv, which calls that same pass's purchase
 * routine and closes the window only when the call reports success. The close button closes it
 * directly.
 */
using Dortario;
using Dortario.Framework;
using System;
using ET;

    [UIWindowConfigBinding(62)]
    public class UIBattlePassBuyLevelWindow : UIWindow
    {
        [UIViewBinding] private uiUIBattlePassBuyLevelWindow ui;

        /// <summary>
        /// Chooses which pass a purchase targets. The VIP window also receives one of these values
        /// as its second show argument and casts it back, so the numbering matters. Battle is
        /// pinned to 0 and the rest follow in declaration order, Hallowmas 1 up to Supervisor 8, so
        /// inserting a member shifts every later value.
        /// </summary>
        public enum BattleTargetWindowType
        {
            Battle = 0,

            Hallowmas,
            Thanksgiving,
            Christmas,
            NewYear,
            BirthdayOne,
            Easter,
            MothersDay,
            Supervisor
        }

        /// <summary>
        /// Set by InitView and read by both switch statements; it holds Battle (0) until InitView
        /// runs.
        /// </summary>
        private BattleTargetWindowType targetType;

        /// <summary>
        /// Cost, experience and icon are computed together in InitNeedCount and only read by
        /// RefreshUI, so RefreshUI shows old values unless InitNeedCount has run for the current
        /// target.
        /// </summary>
        private int NeedDiamond;

        private int NeedExp;

        private string IconPath;

        /// <summary>
        /// Listeners are attached once per window instance; awaiting the completed task lets the
        /// async override finish at once.
        /// </summary>
        protected override async ETTask OnAwake()
        {
            ui.BtnBuy.AddListener(TryBuyLv);
            ui.CloseBtn.AddListener(ToCloseWindow);
            await ETTask.CompletedTask;
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// Order matters: the type must be stored before InitNeedCount reads it, and the numbers
        /// must be computed before RefreshUI writes them into the widgets.
        /// </summary>
        public void InitView(BattleTargetWindowType targetType)
        {
            this.targetType = targetType;
            InitNeedCount();
            RefreshUI();
        }

        /// <summary>
        /// Each case calls the purchase routine of the pass picked by targetType. A false result
        /// leaves the window open so the player can try again or close it, and a value outside the
        /// enum matches no case and does nothing.
        /// </summary>
        public void TryBuyLv()
        {
            switch (targetType)
            {
                // The regular pass buys a level through its own controller method, while each
                // event case below buys pass experience instead.
                case BattleTargetWindowType.Battle:
                {
                    if (GameEntity.BattlePassCtrl.TryBuyBattlePassLv())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.Hallowmas:
                {
                    if (GameEntity.Hallowmas.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.Thanksgiving:
                {
                    if (GameEntity.Thanksgiving.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.Christmas:
                {
                    if (GameEntity.Christmas.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.NewYear:
                {
                    if (GameEntity.NewYear.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.BirthdayOne:
                {
                    if (GameEntity.BirthdayOne.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.Easter:
                {
                    if (GameEntity.Easter.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.MothersDay:
                {
                    if (GameEntity.MothersDay.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
                case BattleTargetWindowType.Supervisor:
                {
                    if (GameEntity.Supervisor.TryBuyPassExp())
                    {
                        ToCloseWindow();
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshUI()
        {
            // NeedKeyCount gets an x prefix, so 30 shows as "x30"; the cost shows the bare number.
            ui.ExpIcon.SetSpritePath(IconPath);
            ui.NeedKeyCount.SetText($"x{NeedExp}");
            ui.CostNum_MyText.SetText(NeedDiamond.ToString());
        }

        /// <summary>
        /// For event passes the diamond price is the experience still needed times a per-experience
        /// price from config: 30 experience at 10 diamonds each gives NeedDiamond 300. The regular
        /// battle pass instead reads a flat diamond cost from config and the needed experience from
        /// its controller, and picks the icon for the pass id currently held in the battle pass
        /// data.
        /// </summary>
        private void InitNeedCount()
        {
            switch (targetType)
            {
                case BattleTargetWindowType.Battle:
                {
                    NeedDiamond = BattlePassCfgHelper.GetBuyBattlePassLvNeedDiamond();
                    NeedExp = GameEntity.BattlePassCtrl.NeedExp;
                    IconPath = BattlePassCfgHelper.GetBattlePassExpIconPath(
                        GameEntity.DataCtrl.BattlePassData.curPassID);
                    break;
                }
                case BattleTargetWindowType.Hallowmas:
                {
                    NeedExp = GameEntity.Hallowmas.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * HallowmasCfgHelper.Const.PassExpCostDiamond;
                    IconPath = HallowmasCfgHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.Thanksgiving:
                {
                    NeedExp = GameEntity.Thanksgiving.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * ThanksgivingCfgHelper.Const.PassExpCostDiamond;
                    IconPath = ThanksgivingCfgHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.Christmas:
                {
                    NeedExp = GameEntity.Christmas.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * ChristmasCfgHelper.Const.PassExpCostDiamond;
                    IconPath = ChristmasCfgHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.NewYear:
                {
                    NeedExp = GameEntity.NewYear.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * NewYearConfigHelper.Const.PassExpCostDiamond;
                    IconPath = NewYearConfigHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.BirthdayOne:
                {
                    NeedExp = GameEntity.BirthdayOne.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * BirthdayOneConfigHelper.Const.PassExpCostDiamond;
                    IconPath = BirthdayOneConfigHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.Easter:
                {
                    NeedExp = GameEntity.Easter.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * EasterConfigHelper.Const.PassExpCostDiamond;
                    IconPath = EasterConfigHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.MothersDay:
                {
                    NeedExp = GameEntity.MothersDay.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * MothersDayConfigHelper.Const.PassExpCostDiamond;
                    IconPath = MothersDayConfigHelper.Const.PassExpIcon;
                    break;
                }
                case BattleTargetWindowType.Supervisor:
                {
                    // Supervisor reads its per-experience price and icon through helper methods
                    // rather than a Const block, but the multiplication is the same.
                    NeedExp = GameEntity.Supervisor.GetNextPassLvNeedExp();
                    NeedDiamond = NeedExp * SupervisorConfigHelper.GetDiamondCountPerExp();
                    IconPath = SupervisorConfigHelper.GetPassExpIcon();
                    break;
                }
            }
        }
    }
