/*
 * Drives a humanoid battle character whose look is built from a role id plus a slot-to-equipment
 * map. SetData fills the role and weapon fields. ReloadSkin, also reached through ChangeRole,
 * clears the SkinModule added in OnShow and rebuilds it through LoadSkin. The weapon sets the
 * attack animation, attack sound and bullet fields, while animation names come from the body type.
 * Attack, hit and death each play a sound before handing off to the base class.
 */
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public abstract class BattleHumaniod: BattleCharacterBase
    {
        // 角色模型数据
        protected int m_RoleId;
        protected int m_WeaponBaseEquipId;
        // 所有装备数据（自己角色和宝鉴角色的装备数据可能不一样）
        protected Dictionary<EquipSlot, int> m_DressedBaseEquips;

        /// <summary>
        /// 身体类型
        /// </summary>
        public BodyType BodyType { get; protected set; }

        /// <summary>
        /// 武器类型
        /// </summary>
        public WeaponType WeaponType { get; protected set; }

        public SkinModule SkinModule { get; private set; }

        public override async ETTask OnShow(BattleWorld battleWorld, Vector3 spawnPosition, CharacterDirection direction = CharacterDirection.Right)
        {
            // The module is added before base.OnShow so that it exists for the base show step and
            // for every later skin method, all of which go through SkinModule.
            SkinModule = await AddModule<SkinModule>();
            await base.OnShow(battleWorld, spawnPosition, direction);
        }

        /// <summary>
        /// Must run before ChangeBaseEquip, which writes into m_DressedBaseEquips. The dictionary
        /// is stored, not copied, so later ChangeBaseEquip calls also change the caller's instance.
        /// Without a Weapon entry, WeaponType and the bullet fields keep their earlier values.
        /// </summary>
        public void SetData(int roleId, Dictionary<EquipSlot, int> dressedBaseEquips)
        {
            SetRoleData(roleId);
            if (dressedBaseEquips.ContainsKey(EquipSlot.Weapon))
            {
                SetWeaponData(dressedBaseEquips[EquipSlot.Weapon]);
            }

            m_DressedBaseEquips = dressedBaseEquips;
        }

        private void SetRoleData(int roleId)
        {
            m_RoleId = roleId;
            BodyType = PlayerCfgHelper.GetRoleBodyType(m_RoleId);
        }

        private void SetWeaponData(int weaponBaseEquipId)
        {
            m_WeaponBaseEquipId = weaponBaseEquipId;
            WeaponType = BaseEquipCfgHelper.GetEquipWeaponType(m_WeaponBaseEquipId);
            IsFireBullet = BaseEquipCfgHelper.IsEquipCanFireBullet(m_WeaponBaseEquipId);
            // m_BulletId is only overwritten for weapons that fire bullets; otherwise it keeps
            // whatever value it held before.
            if (IsFireBullet)
            {
                m_BulletId = BaseEquipCfgHelper.GetEquipBulletId(m_WeaponBaseEquipId);
            }

            SetBulletFireBoneFollower();
        }

        public async ETTask ChangeRole(int roleId)
        {
            SetRoleData(roleId);
            await ReloadSkin();
        }

        public async ETTask ReloadSkin()
        {
            // Clearing first removes attachments left by the previous role or equipment before
            // LoadSkin applies the current ones.
            ClearGear();
            await LoadSkin();
        }

        public void ChangeBaseEquip(EquipSlot slot, int baseEquipId)
        {
            // The map is updated on every call, even when the visible update is skipped below, so
            // a later LoadSkin still applies the new item; weapon data is always refreshed.
            m_DressedBaseEquips[slot] = baseEquipId;
            if (slot == EquipSlot.Weapon)
            {
                SetWeaponData(baseEquipId);
            }

            //如果该人物正在以宝鉴角色显示，外观不刷新
            if (GameEntity.DataCtrl.PlayerData.IsShowSkin && slot != EquipSlot.Weapon)
            {
                return;
            }

            // Stored ids are base equipment ids, and the skin attachment needs the equipment id
            // each one maps to.
            int equipId = BaseEquipCfgHelper.GetEquipId(baseEquipId);
            UpdateGear(slot, equipId);
        }

        protected override string GetAnimName<T>(T anim)
        {
            return SpineConst.GetAnimName((CharacterAnim)(object)anim, BodyType);
        }

        protected override async ETTask IdleAnim()
        {
            PlayAnim(CharacterAnim.Idle, true);
        }

        protected override async ETTask MoveAnim()
        {
            PlayAnim(CharacterAnim.Walk, true);
        }

        protected override async ETTask HitAnim()
        {
            var isAnimFinish = false;
            // WaitUntil polls the flag, so this task finishes only after the track's complete
            // callback has run.
            PlayAnimInSec(CharacterAnim.Hit, CombatConst.Duration_Hit).OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask DieAnim()
        {
            var isAnimFinish = false;
            PlayAnimInSec(CharacterAnim.Die, CombatConst.Duration_Die).OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        protected override async ETTask AttackAnim(Vector3 targetPos, Action onAttack)
        {
            var animType = WeaponTypeCfgHelper.GetAnim_Atk(WeaponType);
            var isAnimFinish = false;
            // onAttack fires on the animation's "attack" event part way through, while the task
            // itself waits for the whole track to complete.
            PlayAnimInSec(animType, CombatConst.Duration_Attack)
                .OnEvent("attack", onAttack)
                .OnComplete((track => { isAnimFinish = true; }));
            await new WaitUntil(() => isAnimFinish);
        }

        /// <summary>
        /// 如果skinModule没有加载身体皮肤，加载身体皮肤
        /// </summary>
        protected void LoadPlayerRoleSkin()
        {
            var roleSkin = PlayerCfgHelper.GetRoleSkin(m_RoleId);
            SkinModule.SetSkin(roleSkin);
        }

        /// <summary>
        /// 加载基础衣服特效
        /// </summary>
        protected void LoadPlayerBaseEquipSpine()
        {
            SkinModule.LoadBaseEquip_PlayerRole(m_RoleId, GameEntity.DataCtrl.PlayerData.IsShowSkin);
        }

        protected void LoadPlayerDressedEquips()
        {
            foreach (var baseEquip in m_DressedBaseEquips)
            {
                var slot = baseEquip.Key;
                var equipId = BaseEquipCfgHelper.GetEquipId(baseEquip.Value);
                SkinModule.ChangeSkinAttachment(slot, equipId);
            }
        }

        protected override async ETTask LoadSkin()
        {
            // The role skin is set first, then one attachment per entry in m_DressedBaseEquips,
            // then the base equipment effects, and the base class step runs last.
            LoadPlayerRoleSkin();
            LoadPlayerDressedEquips();
            LoadPlayerBaseEquipSpine();
            await base.LoadSkin();
        }

        protected void UpdateGear(EquipSlot slot, int equipId)
        {
            SkinModule.ChangeSkinAttachment(slot, equipId);
        }

        private void ClearGear()
        {
            SkinModule.ClearAll();
        }

        public override async ETTask Attack(BattleCharacterBase target, Action onHit)
        {
            var audioId = WeaponTypeCfgHelper.GetAudioID_Atk(WeaponType);
            // A value of -1 means this weapon type has no attack sound, and the attack goes ahead
            // silently.
            if (audioId != -1)
            {
                PlayAudio(audioId);
            }

            await base.Attack(target, onHit);
        }

        public override async ETTask Hit()
        {
            PlayAudio(AutoPlayTag.PlayerHit);
            await base.Hit();
        }

        public override async ETTask Die()
        {
            PlayAudio(AutoPlayTag.PlayerDeath);
            await base.Die();
        }
    }
}
