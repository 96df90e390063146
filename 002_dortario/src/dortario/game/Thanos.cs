/*
 * Runs a boss node that strikes Adventurer targets inside a ring-shaped sector in front of
 * m_Origin, and swaps its Spine skeleton when the milestone skin changes. Awake applies the
 * current skin, starts idle, schedules the first attack one AttackInterval away and adds a
 * CombatModule. That module stays attackable only on terrain 107. Targets arrive through
 * AddTarget, CanAttack gates each attack, and PlayAttackAnimationAnyway plays "attack" or "skill"
 * on track 2, applying damage at the Spine "attack" event. IsCompleted, m_IsChangeingSkin and
 * m_AttackTimer are shared between the attack, hit and skin-switch paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Dortario.Game
{
    public class Thanos : ActMilestoneNodeBase, IDamageable, IModuleable
    {
        /// <summary>
        /// Track 0 loops idle. Track 2 carries the one-shot attack, skill, hit and die clips, which
        /// are cleared back to an empty animation.
        /// </summary>
        [SerializeField] private SkeletonAnimation m_DragonAnimation;
        /// <summary>
        /// Outer radius, full opening angle in degrees, and inner radius of the sector, all
        /// measured from m_Origin.
        /// </summary>
        [SerializeField] private float m_Radius = 2f;
        [SerializeField] private float m_Angle = 90f;
        [SerializeField] private float m_InnerRadius = 1f;

        /// <summary>
        /// Time.time at which the next attack may begin. Awake and the end of each attack push it
        /// AttackInterval ahead.
        /// </summary>
        private float m_AttackTimer = 0;
        /// <summary>
        /// Set when the camera starts moving and cleared once the new skeleton has loaded. While it
        /// is true, CanAttack returns false and OnHit skips the hit clip.
        /// </summary>
        private bool m_IsChangeingSkin = false;
        public Vector2 BulletFirePosition { get; set; }

        /// <summary>
        /// Maps skin index 1 to 6 to the SkeletonData asset loaded on a skin switch. An index
        /// outside these keys makes the dictionary lookup throw KeyNotFoundException.
        /// </summary>
        Dictionary<int, string> m_monsterSpineDic = new Dictionary<int, string>()
        {
            { 1, "Assets/ResBundles/Spines/Monsters/RedStone/Monster_Boss_RedStone_SkeletonData.asset" },
            { 2, "Assets/ResBundles/Spines/Monsters/Pharaoh/Monster_Boss_Pharaoh_SkeletonData.asset" },
            { 3, "Assets/ResBundles/Spines/Monsters/PurpleHorn/Monster_Boss_PurpleHorn_SkeletonData.asset" },
            { 4, "Assets/ResBundles/Spines/Monsters/Khaine/Monster_Boss_Khaine_SkeletonData.asset" },
            { 5, "Assets/ResBundles/Spines/Monsters/FireSkull/Monstet_BossFireSkull_SkeletonData.asset" },
            { 6, "Assets/ResBundles/Spines/Monsters/Thanos/Role_Act8_Thanos_SkeletonData.asset" },
        };

        public float Health { get; set; }
        public float MaxHealth { get; set; }
        public float Attack => 1000f;
        public float Defense => 0;
        public float AttackInterval => 2.0f;
        public float AttackRange => 2.0f;
        public float AlertRange => 2.0f;
        public bool NeedBullet => false;
        public float AttackDuration => 2f;

        /// <summary>
        /// Length of the die clip, the same clip SetSkin plays before swapping skeletons when
        /// withFX is set.
        /// </summary>
        public override float UpgradePhaseAnimDuration => m_DragonAnimation.GetDuration("die");

        public Transform HitTrans => DropTarget;

        /// <summary>
        /// Holds at most one module per runtime type.
        /// </summary>
        private readonly Dictionary<Type, ModuleBase> m_Modules = new();
        public string[] TargetTypes { get; } = new string[] { nameof(Adventurer) };
        /// <summary>
        /// Adventurers registered through AddTarget. Those struck by an attack are removed
        /// afterwards.
        /// </summary>
        private readonly List<Adventurer> m_Targets = new();
        /// <summary>
        /// Scratch list reused by each attack callback to collect the adventurers that were struck.
        /// </summary>
        private readonly List<Adventurer> m_CachedTargets = new();

        /// <summary>
        /// False while an attack clip plays, true again after the attack timer fires or a skin
        /// switch completes.
        /// </summary>
        public bool IsCompleted { get; private set; } = false;
        /// <summary>
        /// Apex of the sector. Its negative up vector is the direction the sector faces.
        /// </summary>
        [SerializeField] private Transform m_Origin;

        protected override void Awake()
        {
            base.Awake();
            SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex());
            ResetToIdle();
            // The first attack can come no sooner than AttackInterval, 2 s, after Awake.
            m_AttackTimer = Time.time + AttackInterval;
            // Fire-and-forget: Awake continues without waiting for the module to initialise.
            InitAfterTerrainReady().Coroutine();
        }

        /// <summary>
        /// Waits until the CombatModule reports it is initialised. On any terrain other than 107 it
        /// disposes and removes the module again; on 107 it marks the module attackable.
        /// </summary>
        async ETTask InitAfterTerrainReady()
        {
            await AddModule<CombatModule>();

            if (GameEntity.Terrain.CurrentTerrainId != 107)
            {
                RemoveModule<CombatModule>();
                return;
            }

            if (TryGetModule(out CombatModule module))
            {
                module.CanBeAttacked = true;
            }
        }

        public async ETTask Death()
        {
        }

        /// <summary>
        /// Blocks attacks and hit reactions from when the camera starts moving until
        /// OnSkinSwitchComplete clears the flag.
        /// </summary>
        public override void OnCameraStartMove()
        {
            m_IsChangeingSkin = true;
        }

        public async ETTask PlayAttackAnimationAfterPulse(Action action)
        {
        }

        /// <summary>
        /// Chooses the clip by crowd size. With five or more targets in the sector it plays
        /// "skill", which strikes every eligible target. Otherwise, for example with three, it
        /// plays "attack", which strikes one random in-sector target. Damage lands at the clip's
        /// "attack" event, not at its start.
        /// </summary>
        public async ETTask PlayAttackAnimationAnyway(Action action)
        {
            string animName = "";
            if (m_Targets?.Where(t => IsTransformInSector(t.transform)).Count() >= 5)
            {
                animName = "skill";
            }
            else
            {
                animName = "attack";
            }
            var time = PlayAttack(animName, () =>
            {
                m_CachedTargets.Clear();
                Adventurer target = null;
                if (animName == "attack")
                {
                    // A random in-sector pick. The eligibility checks below still apply to it.
                    target = m_Targets?.Where(t => IsTransformInSector(t.transform)).ToList().Random();
                }

                foreach (var adventurer in m_Targets)
                {
                    if (animName == "skill" || target == adventurer)
                    {
                        // Checked again at event time, because targets may have moved, reached
                        // zero health or become unattackable since the clip started.
                        if (adventurer.Health > 0f && IsTransformInSector(adventurer.transform) &&
                            adventurer.TryGetModule(out CombatModule module) && module.CanBeAttacked)
                        {
                            if (!m_CachedTargets.Contains(adventurer))
                            {
                                m_CachedTargets.Add(adventurer);
                            }

                            // Deals float.MaxValue damage to each adventurer that is struck.
                            adventurer.OnHit(float.MaxValue, null);
                        }
                    }
                }

                // Removal happens in a second loop because changing m_Targets inside its own
                // foreach would throw.
                foreach (var adventurer in m_CachedTargets)
                {
                    m_Targets.Remove(adventurer);
                }
            });
            // A one-shot timer lasting the clip's length, so the cooldown is counted from the end
            // of the clip.
            GameEntity.TimerCtrl.AddTimer("Thanos.Attack", time, 1, () =>
            {
                m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
                IsCompleted = true;
                m_AttackTimer = Time.time + AttackInterval;
            });
        }

        /// <summary>
        /// Clears track 2 first so any clip still playing there is replaced. It then plays animName
        /// once and hooks onAttack to that entry's "attack" event. It returns the clip length so
        /// the caller can schedule completion.
        /// </summary>
        private float PlayAttack(string animName, Action onAttack)
        {
            IsCompleted = false;
            m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
            var duration = m_DragonAnimation.GetDuration(animName);
            var ae = m_DragonAnimation.Play(animName, 2, false);
            ae.OnEvent("attack", onAttack);
            return duration;
        }

        public override void SetProgress(float value)
        {
        }

        /// <summary>
        /// With withFX it plays die on track 2 and starts the skeleton swap only after that clip's
        /// length. Without it the swap starts at once. In the withFX path, m_CanSetProgress is set
        /// false here and OnSkinSwitchComplete sets it true again.
        /// </summary>
        public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
        {
            if (withFX)
            {
                m_CanSetProgress = false;
                float durationDie = m_DragonAnimation.GetDuration("die");
                m_DragonAnimation.Play("die", 2, false);
                GameEntity.TimerCtrl.Delay(durationDie, () =>
                {
                    m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
                    OnSkinSwitchComplete(onComplete).Coroutine();
                });
            }
            else
            {
                OnSkinSwitchComplete(onComplete).Coroutine();
            }
        }

        bool m_IsHitting = false;

        /// <summary>
        /// Plays the hit clip only when the node is idle, not already hitting and not switching
        /// skin. PlayHit's timer clears m_IsHitting, so several hits within one clip play it once.
        /// The spark effect then depends on the attacker's weapon.
        /// </summary>
        public void OnHit(float damage, CombatModule attacker)
        {
            if (IsCompleted && !m_IsHitting && !m_IsChangeingSkin)
            {
                m_IsHitting = true;
                PlayHit(() => { m_IsHitting = false; });
            }

            if (attacker.Owner == null || attacker.Owner.gameObject == null)
            {
                return;
            }

            if (!attacker.Owner.gameObject.TryGetComponent<Adventurer>(out var adventurer))
            {
                return;
            }

            // The equipment config comes from the first item of the adventurer's Order. Only Sword
            // and Lance spawn the default hit effect.
            var cfg = DeviceCfgHelper.GetEquipCfgByDeviceId(adventurer.Order.Item1);
            // Offsets the effect from HitTrans by 0 to 2 units in x and 0 to 1.5 in y. For
            // example, random values 0.5 and 0.2 give an offset of (+1, +0.3).
            var particlePos = (Vector2)HitTrans.position +
                              new Vector2(UnityEngine.Random.value * 2, UnityEngine.Random.value * 1.5f);
            switch (cfg.WeaponType)
            {
                case WeaponType.Sword:
                case WeaponType.Lance:
                    GameEntity.EffectCtrl.Play(EffectEnum.Hit_Default, particlePos, Vector3.zero);
                    break;
            }
        }

        private void ResetToIdle()
        {
            m_DragonAnimation.Play("idle", 0, true);
        }

        /// <summary>
        /// Plays hit once on track 2 and calls onHitCompleted after the clip's length through a
        /// one-shot timer.
        /// </summary>
        private void PlayHit(Action onHitCompleted)
        {
            float duration = m_DragonAnimation.GetDuration("hit");
            m_DragonAnimation.Play("hit", 2, false);
            GameEntity.TimerCtrl.AddTimer("Dragon.hit", duration, 1, () => onHitCompleted());
        }

        /// <summary>
        /// Ignores duplicates, so each adventurer appears at most once in m_Targets.
        /// </summary>
        public void AddTarget(Adventurer adventurer)
        {
            if (m_Targets.Contains(adventurer))
            {
                return;
            }

            m_Targets.Add(adventurer);
        }

        /// <summary>
        /// isInSector and canBeAttacked are each evaluated over the whole list, so different
        /// adventurers can satisfy them.
        /// </summary>
        public bool CanAttack()
        {
            var isInSector = m_Targets.Any(a => IsTransformInSector(a.transform));
            var canBeAttacked = m_Targets.Any(a => a.TryGetModule(out CombatModule module) && module.CanBeAttacked);
            var isCoolDown = Time.time >= m_AttackTimer;
            return isInSector && canBeAttacked && isCoolDown && !m_IsChangeingSkin;
        }

        /// <summary>
        /// The input is clamped to 0 to 1 and squared, which biases points toward the inner edge.
        /// </summary>
        public Vector2 GetRandomPointInSector(float normalizedValue)
        {
            normalizedValue = Mathf.Clamp01(normalizedValue);
            float identifierValue = Mathf.Pow(normalizedValue, 2); // 缩小和放大的系数
            // With the default radii 1 and 2, distance runs from 1.05 to 1.9. An input of 0.5
            // squares to 0.25, giving 1.05 + 0.85 × 0.25 = 1.2625.
            float distance = Mathf.Lerp(m_InnerRadius * 1.05f, m_Radius * 0.95f, identifierValue);
            // Facing angle, in radians, of -m_Origin.up, the same direction IsTransformInSector
            // tests against.
            float baseAngle = Mathf.Atan2(-m_Origin.up.y, -m_Origin.up.x);
            // Both edge angles are scaled as whole radian values. For example, facing straight
            // down (-1.571) with m_Angle 90 gives a start of (-1.571 - 0.785) × 0.95 ≈ -2.238 and
            // an end of (-1.571 + 0.785) × 1.05 ≈ -0.825.
            float startAngle = (baseAngle - m_Angle * Mathf.Deg2Rad / 2) * 0.95f;
            float endAngle = (baseAngle + m_Angle * Mathf.Deg2Rad / 2) * 1.05f; // 扩大1.05倍
            float randomAngle = UnityEngine.Random.Range(startAngle, endAngle);
            float localX = distance * Mathf.Cos(randomAngle);
            float localY = distance * Mathf.Sin(randomAngle);
            // Returned in world space around m_Origin's position, with z dropped.
            return (Vector2)m_Origin.position + new Vector2(localX, localY);
        }

        /// <summary>
        /// Compares squared distances, and both radius bounds are inclusive. The angle test uses
        /// the full 3D offset, including z, and its half-angle bound is also inclusive.
        /// </summary>
        private bool IsTransformInSector(Transform target)
        {
            // 计算目标相对于扇形原点的位置
            Vector3 toTarget = target.position - m_Origin.position;
            // 检查目标是否在内圈和外圈半径之间
            float sqrDistance = toTarget.sqrMagnitude;
            if (sqrDistance < m_InnerRadius * m_InnerRadius || sqrDistance > m_Radius * m_Radius)
            {
                return false;
            }

            // 计算目标方向相对于原点前方的角度
            float angleToTarget = Vector3.Angle(-m_Origin.transform.up.normalized, toTarget);

            // 检查角度是否在扇形角度范围内
            return angleToTarget <= m_Angle / 2;
        }

        /// <summary>
        /// Returns null when m_GameObject is null. Otherwise the returned module, whether new or
        /// existing, is awaited until IsInited, so callers always receive an initialised module.
        /// </summary>
        public async ETTask<T> AddModule<T>() where T : ModuleBase, new()
        {
            if (m_GameObject == null)
            {
                return null;
            }

            // Modules come from a pool; a second module of the same type is released and the
            // existing one is used instead.
            var module = ObjectPoolKit.Spawn<T>();
            module.SetOwner(gameObject);

            if (!m_Modules.ContainsKey(module.GetType()))
            {
                m_Modules.Add(module.GetType(), module);
            }
            else
            {
                Debug.Log("重复添加模块");
                module.Dispose();
                module = (T)m_Modules[typeof(T)];
            }

            await new WaitUntil(() => module.IsInited);

            return module;
        }

        /// <summary>
        /// Looks up by exact type T. Because modules are keyed by runtime type, asking for a base
        /// type does not find a derived module.
        /// </summary>
        public bool TryGetModule<T>(out T t) where T : ModuleBase
        {
            if (m_Modules.TryGetValue(typeof(T), out var module))
            {
                t = module as T;
                return t != null;
            }

            t = default;
            return false;
        }

        /// <summary>
        /// Disposes the module before removing its entry, and does nothing when no module of type T
        /// is registered.
        /// </summary>
        public void RemoveModule<T>() where T : ModuleBase
        {
            if (!m_Modules.ContainsKey(typeof(T)))
            {
                return;
            }

            m_Modules[typeof(T)].Dispose();
            m_Modules.Remove(typeof(T));
        }


        /// <summary>
        /// Reads the current skin index from config on each call, not the index passed to SetSkin.
        /// </summary>
        private string getCurMonsterSpinePath()
        {
            var currentSkinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();
            return m_monsterSpineDic[currentSkinIndex];
        }

        private Vector3 getCurMonsterScale()
        {
            var currentSkinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex();
            // Act8MonsterScale is zero-based, so skin 1 uses element 0.
            return Vector3.one * NormalCfgHelper.Data.Act8MonsterScale[currentSkinIndex - 1];
        }

        /// <summary>
        /// Loads the skeleton with the "default" skin and applies the scale and idle. Only then
        /// does it restore progress, mark the node idle and end the skin-change block, before
        /// invoking onComplete.
        /// </summary>
        private async ETTask OnSkinSwitchComplete(Action onComplete = null)
        {
            await m_DragonAnimation.SetDataAssetAsync(getCurMonsterSpinePath(), "default");
            transform.localScale = getCurMonsterScale();
            ResetToIdle();
            m_CanSetProgress = true;

            IsCompleted = true;
            m_IsChangeingSkin = false;
            onComplete?.Invoke();
        }

        /// <summary>
        /// Draws the sector in the editor: two edge rays, 20-segment outer and inner arcs, and 100
        /// points sampled from GetRandomPointInSector.
        /// </summary>
        private void OnDrawGizmos()
        {
            Vector2 origin = m_Origin.position; // 获取扇形的原点
            Vector2 forward = -m_Origin.up; // 获取物体的前方向
            float baseAngle = Mathf.Atan2(forward.y, forward.x); // 计算前方向的角度
            float startAngle = baseAngle - m_Angle * Mathf.Deg2Rad / 2; // 计算起始角度
            float endAngle = baseAngle + m_Angle * Mathf.Deg2Rad / 2; // 计算结束角度
            // 绘制起始线
            Gizmos.color = Color.red;
            Vector2 startDir = new Vector2(Mathf.Cos(startAngle), Mathf.Sin(startAngle));
            Vector2 endDir = new Vector2(Mathf.Cos(endAngle), Mathf.Sin(endAngle));

            // 绘制外圈线
            Gizmos.DrawLine(origin, origin + startDir * m_Radius);
            Gizmos.DrawLine(origin, origin + endDir * m_Radius);

            // 绘制扇形的外圈
            Vector2 prevOuterPoint = origin + startDir * m_Radius;
            Vector2 prevInnerPoint = origin + startDir * m_InnerRadius;
            int segments = 20; // 用于绘制扇形边缘的线段数量
            for (int i = 1; i <= segments; i++)
            {
                float t = (float)i / segments; // 计算插值参数
                float angle = Mathf.Lerp(startAngle, endAngle, t); // 计算当前角度

                // 计算外圈的点
                Vector2 outerPoint = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
                Vector2 outerWorldPoint = origin + outerPoint * m_Radius;

                // 计算内圈的点
                Vector2 innerPoint = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
                Vector2 innerWorldPoint = origin + innerPoint * m_InnerRadius;

                Gizmos.DrawLine(prevOuterPoint, outerWorldPoint);
                Gizmos.DrawLine(prevInnerPoint, innerWorldPoint);
                prevOuterPoint = outerWorldPoint;
                prevInnerPoint = innerWorldPoint;
            }

            // 绘制小黄点
            for (int i = 0; i < 100; i++)
            {
                // Uses the same biased sampling that callers get, so the dots show the real
                // spread, including the scaled edge angles.
                var randomPos = GetRandomPointInSector(UnityEngine.Random.value);
                Gizmos.DrawWireSphere(randomPos, 0.05f);
            }
        }

        /// <summary>
        /// Explicit interface implementation that returns this component's GameObject.
        /// </summary>
        GameObject IDamageable.gameObject => gameObject;
    }
}
