/*
 * Plays and stops per-attribute battle effects on an owner's first skin child. Each effect is
 * loaded from the shared game object pool the first time its attribute is shown. It is then cached
 * in m_BattleEffects and reused by later show and hide calls. Despawn stops every effect, returns
 * each one to the pool and empties the cache, so a recycled module starts with no effects.
 */
using System.Collections.Generic;
using EasyPoolKit;
using ET;

public class BattleEffectModule : ModuleBase
{
    protected UnityEngine.Transform effectRoot;
    
    public override ModuleBase SetOwner(UnityEngine.GameObject owner)
    {
        // Effects are parented to the first child of the owner's "Skins" child, so that child and
        // one child of its own must exist before SetOwner runs.
        effectRoot = owner.transform.Find("Skins").GetChild(0);

        return base.SetOwner(owner);
    }

    public override void OnObjectDespawn()
    {
        HideAllEffects();
        effectRoot = null;
        foreach (var battleEffect in m_BattleEffects.Values)
        {
            GameEntity.GameObjectPool.Release(battleEffect);
        }
        m_BattleEffects.Clear();

        base.OnObjectDespawn();
    }

    /// <summary>
    /// One effect instance per attribute; an entry is added only after its prefab has loaded and
    /// been placed.
    /// </summary>
    protected Dictionary<BattleAttributeEnum, BattleEffect> m_BattleEffects = new();

    public void ShowEffect(BattleAttributeEnum battleAttr, bool isLoop, params object[] args)
    {
        // Loading runs as a fire-and-forget task, so ShowEffect returns before the effect plays;
        // an attribute with no prefab path yields null and plays nothing.
        async ETTask Co()
        {
            var battleEffect = await GetBattleEffect(battleAttr);
            battleEffect?.PlayAnim(isLoop, args);
        }
        Co().Coroutine();
    }

    public void HideEffect(BattleAttributeEnum battleAttr)
    {
        if (m_BattleEffects.TryGetValue(battleAttr, out var battleEffect))
        {
            battleEffect.StopAnim();
        }
    }

    public void HideAllEffects()
    {
        foreach (var effect in m_BattleEffects.Values)
        {
            effect.StopAnim();
        }
    }
    
    private async ETTask<BattleEffect> GetBattleEffect(BattleAttributeEnum battleAttr)
    {
        if (!m_BattleEffects.ContainsKey(battleAttr))
        {
            var prefabPath = BattleAttributeCfgHelper.GetAttrEffectPrefabPath(battleAttr);
            if (string.IsNullOrEmpty(prefabPath))
                return null;
		
            var battleEffect = await GameEntity.GameObjectPool.Show<BattleEffect>(prefabPath);
            // Position comes from the attribute config relative to effectRoot, and scale is reset
            // because a pooled object may keep an earlier scale.
            battleEffect.transform.SetParent(effectRoot);
            battleEffect.transform.localPosition = BattleAttributeCfgHelper.GetAttrEffectLocalPos(battleAttr);
            battleEffect.transform.localScale = UnityEngine.Vector3.one;
            m_BattleEffects.Add(battleAttr, battleEffect);
        }

        return m_BattleEffects[battleAttr];
    }
}
