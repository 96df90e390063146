/*
 * Runs automatic looting as a state machine that spends shovels, rolls equipment and works through
 * each rolled item before looping. The states run PlayLootAnim, GetLootEquip, ProcessOneEquip,
 * CheckIsAnyEquipNotProcess, ThisLootEnd and CheckAutoLootEnd, then either loop back to the
 * animation or finish with LootOverBackThenEnd. Rolled items wait in equipInfoQueue.
 * ProcessOneEquip is the only state that waits: the Loot_LootEnd listener sets isCurLootEnd, and
 * its update handler polls that flag before moving on. isRunLive marks a run whose cleanup in
 * EndFsmAndClearData has not happened yet.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;

namespace Dortario.Game.Loot
{
    public class AutoLootHelper
    {
        private bool _isAutoLooting;
        /// <summary>
        /// The setter fires Loot_IsAutoLooting_ValueChange only on a real change, so assigning the
        /// current value sends nothing.
        /// </summary>
        public bool IsAutoLooting
        {
            get => _isAutoLooting;
            private set
            {
                if (!_isAutoLooting.Equals(value))
                {
                    _isAutoLooting = value;
                    GameEntity.EventCtrl.TriggerEvent("Loot_IsAutoLooting_ValueChange");
                }
            }
        }

        /// <summary>
        /// Set when a run starts and cleared only by EndFsmAndClearData.
        /// </summary>
        private bool isRunLive;
        private Queue<EquipInfo> equipInfoQueue = new Queue<EquipInfo>();
        private AutoLootSettings settings = new AutoLootSettings();
        private FSM<AutoLootState> fsm;

        public AutoLootHelper()
        {
            InitFsm();
        }

        #region 核心功能

        /// <summary>
        /// Does nothing if auto looting is already on or the player holds fewer than one shovel;
        /// if the previous run is still finishing, it is kept going instead of starting another.
        /// </summary>
        public void AutoLootStart()
        {
            // 如果正在自动抽奖
            if (this.IsAutoLooting)
                return;
            
            // 铲子不够
            if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel, true) < 1d)
                return;
            
            this.IsAutoLooting = true;
            // A run that a terrain change stopped (StopLooting clears IsLooting) never reaches its
            // cleanup, so it is cleared here instead of kept.
            if (this.isRunLive && GameEntity.Loot.IsLooting)
                return;
            // Ends any old run and removes the listener before adding it again, so OnLootEnd is
            // never registered twice.
            EndFsmAndClearData();
            this.isRunLive = true;
            GameEntity.EventCtrl.AddListener("Loot_LootEnd", this.OnLootEnd);
            // Each run starts at the loot animation; the states chain from there with no further
            // external calls.
            this.fsm.StartFsm(AutoLootState.PlayLootAnim, true);
        }

        public void AutoLootEnd()
        {
            // Only clears the flag; the running state machine keeps going until its own end check
            // stops it.
            this.IsAutoLooting = false;
        }
        private void EndFsmAndClearData()
        {
            this.fsm.EndFsm();
            this.equipInfoQueue.Clear();
            GameEntity.EventCtrl.RemoveListener("Loot_LootEnd", this.OnLootEnd);
            this.isRunLive = false;
        }

        #endregion

        #region 状态机
        private void InitFsm()
        {
            // Built once per helper in the constructor; every state except ProcessOneEquip moves
            // on within its enter handler.
            this.fsm = GameEntity.FsmCtrl.CreateFSM<AutoLootState>(nameof(AutoLootHelper) );
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.PlayLootAnim)
                .OnEnter(this.OnEnter_PlayLootAnim));
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.GetLootEquip)
                .OnEnter(this.OnEnter_GetLootEquip));
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.ProcessOneEquip)
                .OnEnter(this.OnEnter_ProcessOneEquip)
                .OnUpdate(this.OnUpdate_ProcessOneEquip));
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.CheckIsAnyEquipNotProcess)
                .OnEnter(this.OnEnter_CheckIsAnyEquipNotProcess));
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.CheckAutoLootEnd)
                .OnEnter(this.OnEnter_CheckAutoLootEnd));
            fsm.AddState(new FsmState<AutoLootState>(AutoLootState.ThisLootEnd)
                .OnEnter(this.OnEnter_ThisLootEnd));
        }

        private async ETTask PlayLootAnimThenGetEquip()
        {
            await GameEntity.Loot.GoLoot();
            fsm.SetState(AutoLootState.GetLootEquip);
        }

        private void OnEnter_PlayLootAnim()
        {
            // Started without awaiting, so the state changes to GetLootEquip only after GoLoot
            // finishes.
            PlayLootAnimThenGetEquip().Coroutine();
        }

        private bool isLootEquipMeetsSettings;
        private void OnEnter_GetLootEquip()
        {
            isLootEquipMeetsSettings = false;
            
            int shovelCost = GameEntity.Loot.AutoLooter.GetShovelCost();
            //需求：防止铲子数量不足导致卡死，所以有多少铲子抽多少
            double quantityHasShovel = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel, true);
            // Caps the spend at the shovels held: with a cost of 5 and 3.7 held, Min gives 3.7,
            // the cast gives 3, so 3 shovels are spent and 3 items queued.
            shovelCost = (int) System.Math.Min(shovelCost, quantityHasShovel);
            //消耗铲子
            GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Shovel, shovelCost);
            int curRank = GameEntity.DataCtrl.PlayerData.GetRank();
            // One random item per shovel spent, rolled against the player's current rank.
            for (int i = 0; i < shovelCost; i++)
            {
                var equip = LootCfgHelper.GetRandomEquip(curRank);
                equipInfoQueue.Enqueue(equip);
            }
            fsm.SetState(AutoLootState.ProcessOneEquip);
        }

        private bool isCurLootEnd;
        private EquipInfo curEquipInfo;
        private void OnEnter_ProcessOneEquip()
        {
            // Cleared before handling the item so a Loot_LootEnd from the previous item cannot
            // advance this one.
            this.isCurLootEnd = false;
            this.curEquipInfo = this.equipInfoQueue.Dequeue();
            // 如果装备不满足抽奖筛选条件
            if (!LootCfgHelper.IsEquipMeetsAutoLooterSettings(this.curEquipInfo))
            {
                // Items that fail the auto-loot filter are dropped at once and never reach the
                // dress or window branches.
                GameEntity.Loot.LootEndWithDropEquip(this.curEquipInfo.slotInfo);
                return;
            }
            isLootEquipMeetsSettings = true;
            //玩家自己选择是否进行装备
            if (UISucai.isSucai == true && UISucai.IsShowEquipInfoWindowByAutoLoot == false)
            {//开启素材装备，但是未开启的自动弹框
                // Auto-dress path: when the slot already holds an item, that dressed item is
                // dropped; otherwise the loot just ends. The new item is then dressed either way.
                if (GameEntity.DataCtrl.Equip.TryGetEquipSlotInfoBySlot(this.curEquipInfo.slotInfo.Slot, out EquipSlotInfo dressedSlotInfo))
                {
                    GameEntity.Loot.LootEndWithDropEquip(dressedSlotInfo);
                }
                else
                {
                    GameEntity.Loot.LootEnd();
                }
                GameEntity.Equip.Dress(curEquipInfo.slotInfo);
            }
            else
            {//默认情况
                // Default path: the equip window lets the player decide, and the machine waits in
                // this state meanwhile.
                GameEntity.Loot.TryShowUIEquipInfoWindow(this.curEquipInfo);
            }
        }
        
        /// <summary>
        /// Polled every update, because the end of an item arrives as an event rather than a direct
        /// call.
        /// </summary>
        private void OnUpdate_ProcessOneEquip()
        {
            if(this.isCurLootEnd)
                CurEquipProcessEnd();
        }

        private void CurEquipProcessEnd()
        {
            fsm.SetState(AutoLootState.CheckIsAnyEquipNotProcess);
        }
        private void OnEnter_CheckIsAnyEquipNotProcess()
        {
            // Loops through ProcessOneEquip until the queue is empty; only then does this batch of
            // shovels end.
            if (equipInfoQueue.Count > 0)
            {
                fsm.SetState(AutoLootState.ProcessOneEquip);
                return;
            }
            fsm.SetState(AutoLootState.ThisLootEnd);
        }

        private void OnEnter_ThisLootEnd()
        {
            fsm.SetState(AutoLootState.CheckAutoLootEnd);
        }

        private async ETTask LootOverBackThenEnd()
        {
            await GameEntity.Loot.LootOverBack();
            EndFsmAndClearData();
            if (this.IsAutoLooting)
            {
                // Dropping the flag first is needed because AutoLootStart returns early while it
                // is already set; this restarts a fresh run after cleanup.
                this.IsAutoLooting = false;
                AutoLootStart();
            }
        }

        private void OnEnter_CheckAutoLootEnd()
        {
            // Running out of shovels ends auto looting on the loot controller before its flag is
            // checked below.
            if (GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel, true) < 1d)
            {
                GameEntity.Loot.AutoLootEnd();
            }
            
            // Checks the loot controller's flag rather than this helper's, then loops to a new
            // animation or winds down.
            if (GameEntity.Loot.IsAutoLooting)
            {
                fsm.SetState(AutoLootState.PlayLootAnim);
                return;
            }
            LootOverBackThenEnd().Coroutine();
        }

        private void OnLootEnd(BaseEventArgs args)
        {
            // Only sets the flag; the state change happens in the next OnUpdate_ProcessOneEquip.
            this.isCurLootEnd = true;
        }

        #endregion

        public float GetAutoLootSpeed()
        {
            // Always 1 in this code, whatever the settings.
            return 1f;
        }

        #region 装备筛选条件方法
        public int GetShovelCost()
        {
            return settings.ShovelCostEachLoot;
        }

        public void SetShovelCost(int shovelCost)
        {
            settings.ShovelCostEachLoot = shovelCost;
        }
        public AutoLooterSelectType GetQualityAndPowerSelectType() { return settings.QualityAndPowerSelectType; }
        public void SetQualityAndPowerSelectType(AutoLooterSelectType selectType) { settings.QualityAndPowerSelectType = selectType; }
        public void SetMinimumEquipQuality(EquipQuality quality) { settings.MinimumEquipQuality = quality; }
        public EquipQuality GetMinimumEquipQuality() { return settings.MinimumEquipQuality; }
        
        [System.Obsolete("根据策划迭代，这个就是true")]
        public bool IsNeedHigherPowerEquip() { return settings.IsNeedHigherPowerEquip; }
        public void SetIsNeedHigherPowerEquip(bool isNeedHigherPowerEquip) { settings.IsNeedHigherPowerEquip = isNeedHigherPowerEquip; }
        public bool IsBattleAttrSelected(BattleAttributeEnum battleAttribute) { return settings.SelectedBattleAttributes.Contains(battleAttribute); }
        public BattleAttributeEnum[] GetSelectedBattleAttrs() { return settings.SelectedBattleAttributes.ToArray(); }
        /// <summary>
        /// Copies the input into a new set, so duplicates collapse and later changes to the
        /// caller's collection have no effect.
        /// </summary>
        public void SetSelectedBattleAttrs(IEnumerable<BattleAttributeEnum> battleAttributes) { settings.SelectedBattleAttributes = new HashSet<BattleAttributeEnum>(battleAttributes); }
        public void AddBattleAttrToSelected(BattleAttributeEnum battleAttribute) { settings.SelectedBattleAttributes.Add(battleAttribute); }
        public void RemoveSelectedBattleAttr(BattleAttributeEnum battleAttribute) { settings.SelectedBattleAttributes.Remove(battleAttribute); }

        #endregion
    }
}
