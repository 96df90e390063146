/*
 * Dresses a Spine character with equipment in two layers. m_CurrentEquip maps each equip slot to a
 * spine config id. m_CachedEquipSpineSlots maps each spine slot to the sprite path currently
 * applied. Adding equipment expands its config id into spine slots and pushes each sprite onto the
 * SkeletonAnimation, and removal clears those same spine slots. The skeleton reference is cached
 * in SetOwner, and every method except ClearSkin relies on that cache. ClearAll drops both maps
 * without touching the skeleton, whereas ClearAllSkinAttachments also clears the applied
 * attachments.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 皮肤模块
/// 支持多个装备同时发生,如戴两个帽子
/// </summary>
public class SkinModule : ModuleBase
{
    SkeletonAnimation m_SkeletonAnimation;

    /// <summary>
    /// 当前装备，装备插槽->spine配置表id
    /// </summary>
    Dictionary<EquipSlot, int> m_CurrentEquip = new();

    /// <summary>
    /// 缓存的装备插槽
    /// </summary>
    Dictionary<EquipSpineSlot, string> m_CachedEquipSpineSlots = new();

    public SkeletonAnimation SkeletonAnimation => this.m_SkeletonAnimation;
    /// <summary>
    /// 是否持有武器
    /// </summary>
    public bool HasWeapon => m_CurrentEquip.ContainsKey(EquipSlot.Weapon);

    #region 生命周期

    public override ModuleBase SetOwner(GameObject owner)
    {
        // Expects the skeleton on the first child of the owner's "Skins" transform.
        m_SkeletonAnimation = owner.transform.Find("Skins").GetChild(0).GetComponent<SkeletonAnimation>();
        return base.SetOwner(owner);
    }

    public override void OnObjectDespawn()
    {
        ClearAll();
        m_SkeletonAnimation = null;
        base.OnObjectDespawn();
    }

    #endregion

    /// <summary>
    /// 冒险者-皮肤换装
    /// </summary>
    public void LoadBaseEquip_Adventurer(AdventurerType type, bool withWeapon)
    {
        //颜色
        SetSkin(AdventurerCfgHelper.GetEyeAndSkinColor(type));

        //装备
        AdventurerCfgHelper.GetBaseEquipByType(type, ref m_CurrentEquip, withWeapon);
        // The helper refills m_CurrentEquip by reference, so every entry is reapplied. Spine slots
        // that are already cached are skipped in AddEquipSpineSlot.
        foreach (var spineConfigId in m_CurrentEquip.Values) AddAllSkinAttachmentsBySpineConfigId(spineConfigId); //遍历装备插槽，循环换装
    }

    /// <summary>
    /// 超级英雄-皮肤换装
    /// </summary>
    public void LoadBaseEquip_SuperHero()
    {
        //颜色
        SetSkin(AdventurerCfgHelper.GetEyeAndSkinColor(AdventurerType.Warrior));
    }

    /// <summary>
    /// 玩家角色换装
    /// </summary>
    public void LoadBaseEquip_PlayerRole(int roleId, bool isOverWrite)
    {
        var roleCurrency = PlayerCfgHelper.GetRoleBaseEquipSpine(roleId);
        // A slot is replaced only when it is empty or isOverWrite is set, so existing equipment
        // survives a non-overwriting load.
        foreach (var (equipSlot, spineEquipSpineConfigId) in roleCurrency)
            if (!m_CurrentEquip.ContainsKey(equipSlot) | isOverWrite)
                ChangeSkinAttachment(equipSlot, spineEquipSpineConfigId);
    }

    public void LoadBaseEquip(int appearanceId)
    {
        SetSkin(RoleCfgHelper.GetRoleSkin(appearanceId));

        var roleCurrency = RoleCfgHelper.GetRoleBaseEquipSpine(appearanceId);
        foreach (var (equipSlot, spineEquipSpineConfigId) in roleCurrency) ChangeSkinAttachment(equipSlot, spineEquipSpineConfigId);
    }

    /// <summary>
    /// 自动换上装备id
    /// </summary>
    public void ChangeSkinAttachment(int spineConfigId)
    {
        EquipSlot? slot = spineConfigId.GetEquipSlot();
        // Config ids that map to no equip slot are ignored.
        if (slot == null) return;

        ChangeSkinAttachment(slot.Value, spineConfigId);
    }

    /// <summary>
    /// 换上装备
    /// </summary>
    public void ChangeSkinAttachment(EquipSlot slot, int spineConfigId)
    {
        // Removing first matters, because AddSkinAttachment does nothing when the slot is
        // occupied.
        RemoveSkinAttachment(slot);
        AddSkinAttachment(slot, spineConfigId);
    }

    /// <summary>
    /// 添加皮肤附件
    /// </summary>
    void AddSkinAttachment(EquipSlot slot, int spineConfigId)
    {
        // Occupied slots are left unchanged; callers that want replacement go through
        // ChangeSkinAttachment.
        if (m_CurrentEquip.ContainsKey(slot)) return;

        m_CurrentEquip.Add(slot, spineConfigId);
        AddAllSkinAttachmentsBySpineConfigId(spineConfigId);
    }

    /// <summary>
    /// 移除皮肤附件
    /// </summary>
    public void RemoveSkinAttachment(EquipSlot slot)
    {
        if (!m_CurrentEquip.TryGetValue(slot, out var spineConfigId)) return;

        m_CurrentEquip.Remove(slot);
        RemoveAllSkinAttachmentsBySpineConfigId(spineConfigId);
    }

    /// <summary>
    /// 隐藏插槽自带图片
    /// </summary>
    public void HideSlotImage(string slotName)
    {
        var slot = m_SkeletonAnimation.Skeleton.FindSlot(slotName);
        if (slot == null)
        {
            Debug.LogError("找不到插槽: " + slotName);
            return;
        }

        // Affects only the skeleton; neither cache records this change.
        slot.Attachment = null;
    }

    void AddAllSkinAttachmentsBySpineConfigId(int spineConfigId)
    {
        var spinePaths = spineConfigId.GetSpritePaths();
        foreach (var (spineSlot, spritePath) in spinePaths) AddEquipSpineSlot(spineSlot, spritePath);
    }

    void RemoveAllSkinAttachmentsBySpineConfigId(int spineConfigId)
    {
        var spinePaths = spineConfigId.GetSpritePaths();
        // Only spine slots present in the cache are cleared; see RemoveEquipSpineSlot.
        foreach (var (spineSlot, _) in spinePaths) RemoveEquipSpineSlot(spineSlot);
    }

    /// <summary>
    /// 给缓存的装备插槽换皮肤
    /// </summary>
    public void ChangeAllSkinAttachmentsForCachedEquipSlots()
    {
        // Reapplies every cached sprite path without changing either map, and skips spine slots
        // the config cannot resolve.
        foreach (var (eSpineSlot, path) in m_CachedEquipSpineSlots)
        {
            var spineSlot = EquipCfgHelper.GetEquipSpineSlot(eSpineSlot);
            if (spineSlot == null) continue;
            m_SkeletonAnimation.ChangeSkinAttachment(spineSlot.SlotName, spineSlot.AttachmentName, path).Coroutine();
        }
    }

    void AddEquipSpineSlot(EquipSpineSlot spineSlot, string spritePath)
    {
        // The first path cached for a spine slot wins, and later equipment using the same spine
        // slot is not applied.
        if (m_CachedEquipSpineSlots.ContainsKey(spineSlot)) return;

        var spine = EquipCfgHelper.GetEquipSpineSlot(spineSlot);
        m_CachedEquipSpineSlots.Add(spineSlot, spritePath);
        m_SkeletonAnimation.ChangeSkinAttachment(spine.SlotName, spine.AttachmentName, spritePath).Coroutine();
    }

    void RemoveEquipSpineSlot(EquipSpineSlot spineSlot)
    {
        if (!m_CachedEquipSpineSlots.ContainsKey(spineSlot)) return;

        // The cache entry is dropped before the skeleton attachment is cleared.
        var spine = EquipCfgHelper.GetEquipSpineSlot(spineSlot);
        m_CachedEquipSpineSlots.Remove(spineSlot);
        m_SkeletonAnimation.ClearAttachment(spine.SlotName, spine.AttachmentName);
    }

    public void SetSkin((string, string) skins)
    {
        // Prefixes the two names, e.g. ("A", "B") becomes "EYE/A" and "Skin/B".
        m_SkeletonAnimation.SetSkin("EYE/" + skins.Item1, "Skin/" + skins.Item2);
    }

    public void ClearSkin()
    {
        // Unlike the other methods, this one can find the skeleton again when the cached reference
        // is missing.
        if (Owner == null || Owner.gameObject == null) return; // 基础防护

        // 如果m_SkeletonAnimation未存储或已销毁，尝试从Owner动态查找
        if (m_SkeletonAnimation == null)
        {
            var skinsTrans = Owner.transform.Find("Skins");
            if (skinsTrans == null || skinsTrans.childCount == 0)
            {
                Debug.LogWarning("ClearSkin: 'Skins' transform or its child not found. Skipping clear.");
                return;
            }

            // 查找SkeletonAnimation（假设在第一个子对象上，根据原GetChild(0)）
            if (!skinsTrans.GetChild(0).TryGetComponent(out m_SkeletonAnimation))
            {
                Debug.LogWarning("ClearSkin: SkeletonAnimation component not found on 'Skins' child. Skipping clear.");
                return;
            }
        }

        // 检查m_SkeletonAnimation是否有效（非null且Skeleton已初始化）
        // 使用简单比较避免操作符重载问题；Skeleton.Data检查初始化状态
        if (m_SkeletonAnimation.Skeleton == null || m_SkeletonAnimation.Skeleton.Data == null)
        {
            Debug.LogWarning("ClearSkin: SkeletonAnimation found but not initialized (Data null). Skipping clear.");
            return;
        }

        // 现在安全调用SetSkin
        m_SkeletonAnimation.SetSkin("default");
    }

    public void ClearAll()
    {
        m_CurrentEquip.Clear();
        // Bookkeeping only; attachments already on the skeleton stay visible.
        m_CachedEquipSpineSlots.Clear();
    }

    /// <summary>
    /// 清除所有装备
    /// </summary>
    public void ClearAllSkinAttachments()
    {
        //清除所有装备slot
        foreach (var slot in m_CachedEquipSpineSlots.Keys.ToList()) RemoveEquipSpineSlot(slot);

        //清除缓存
        m_CurrentEquip.Clear();
        m_CachedEquipSpineSlots.Clear();
    }
}
