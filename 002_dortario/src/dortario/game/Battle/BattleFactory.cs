/*
 * Builds and releases battle participants from two pools: characters come from the game-object
 * pool by prefab path, while anim agents and combat units come from ObjectPoolKit. Each
 * character's scale is set to one and its data applied before OnShow places it in the battle
 * world. GetCombatUnit pairs a fresh anim agent with a pooled unit of the requested type; each
 * release method returns its object to its own pool.
 */
using System.Collections.Generic;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game.Battle
{
    public static class BattleFactory
    {
        public static async ETTask<BattlePlayer> CreateBattlePlayer(
            int roleId,
            Dictionary<EquipSlot, int> dressedBaseEquips,
            BattleWorld battleWorld,
            Vector3 spawnPosition,
            CharacterDirection direction = CharacterDirection.Right)
        {
            var battlePlayer = await GameEntity.GameObjectPool.Show<BattlePlayer>("Assets/ResBundles/Prefabs/Character/Battle/BattlePlayer.prefab");
            battlePlayer.transform.localScale = Vector3.one;
            battlePlayer.SetData(roleId, dressedBaseEquips);
            await battlePlayer.OnShow(battleWorld, spawnPosition, direction);
            return battlePlayer;
        }
        
        public static async ETTask<BattlePet> CreateBattlePet(int petCfgId,BattlePlayer battlePlayer)
        {
            var battlePet = await GameEntity.GameObjectPool.Show<BattlePet>($"Assets/ResBundles/Prefabs/Character/Battle/BattlePet.prefab");
            battlePet.transform.localScale = Vector3.one;
            battlePet.SetData(petCfgId);
            // Pets have no OnShow here; the player attaches them, so the player must be created
            // first.
            await battlePlayer.SetPet(battlePet);
            return battlePet;
        }

        public static async ETTask<BattleMonster> CreateBattleMonster(
            int monsterId,
            BattleWorld battleWorld,
            Vector3 spawnPosition,
            CharacterDirection direction = CharacterDirection.Left)
        {
            var monster = await GameEntity.GameObjectPool.Show<BattleMonster>($"Assets/ResBundles/Prefabs/Character/Battle/BattleMonster.prefab");
            monster.transform.localScale = Vector3.one;
            monster.SetData(monsterId);
            await monster.OnShow(battleWorld, spawnPosition, direction);
            return monster;
        }

        private static BattleAnimAgent GetBattleAnimAgent(BattleCharacterBase character,bool showHPBar)
        {
            // Init binds the character and may start the HP bar load in the background.
            var animAgent = ObjectPoolKit.Spawn<BattleAnimAgent>();
            animAgent.Init(character,showHPBar);
            return animAgent;
        }

        public static T GetCombatUnit<T>(BattleType    battleType,
            BattleCharacterBase  character,
            BattleInfo info,
            bool showHPBar) where T : CombatUnit, new()
        {
            var agent = GetBattleAnimAgent(character,showHPBar);
            return GetCombatUnit<T>(battleType, agent, info);
        }

        private static T GetCombatUnit<T>(BattleType battleType,BattleAnimAgent  agent, BattleInfo info) where T : CombatUnit, new()
        {
            var unit = ObjectPoolKit.Spawn<T>();
            // The unit receives the agent rather than the character, so all its animation goes
            // through the agent.
            unit.SetData(battleType,agent, info);
            return unit;
        }

        public static void ReleaseBattleCharacter(BattleCharacterBase character)
        {
            // Only characters passing IsValid go back to the game-object pool; others are left as
            // they are.
            if (character.IsValid())
            {
                GameEntity.GameObjectPool.Release(character);
            }
        }

        public static void ReleaseCombatUnit(CombatUnit unit)
        {
            // A null unit is ignored, so callers can release units that were never created.
            if (unit == null) return;
            ObjectPoolKit.Despawn(unit);
        }
    }
}
