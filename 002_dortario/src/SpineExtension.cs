/*
 * Extension methods for UI Spine graphics that load skeleton data and materials through the game
 * loader, swap skins and attachment images, and drive animations on tracks. Each fire-and-forget
 * wrapper starts its ETTask version with Coroutine. The async versions check the graphic again
 * after each await, because Unity reports a graphic destroyed during loading as null. Attachment
 * swaps first call CheckSkinAndSetDefaultIfNull, so that a skin exists to write into, and then
 * clone the old attachment onto a new sprite through GetNewAttachment. ShowPlayerRoleSpine
 * combines eye and body skins, merges equipped and base gear per equipment slot, then starts one
 * async attachment swap per sprite path before looping an animation.
 */
using ET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Coffee.UIExtensions;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Dortario.PB;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using Spine.Unity.AttachmentTools;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;

public static partial class SpineExtension
{
	// Repacked texture and material last applied to each graphic by SetUIRoleSkin.
	private static readonly ConditionalWeakTable<SkeletonGraphic, Tuple<Texture2D, Material>> repackedResources =
			new ConditionalWeakTable<SkeletonGraphic, Tuple<Texture2D, Material>>();
	/// <summary>
	/// Starts SetDataAssetAsync without waiting for it. onComplete runs only after the data asset
	/// has loaded and the graphic has been initialized, so it does not run after an early return.
	/// </summary>
	public static void SetDataAsset (this SkeletonGraphic sg, string assetPath, string skinName, Action onComplete = null)
	{
		SetDataAssetAsync(sg, assetPath, skinName, onComplete).Coroutine();
	}

	public static async ETTask SetDataAssetAsync (this SkeletonGraphic sg, string assetPath, string skinName, System.Action onComplete = null)
	{
		// A null graphic or an empty path returns at once, and onComplete is not called.
		if (sg == null || string.IsNullOrEmpty(assetPath)) { return; }

		try
		{
			SkeletonDataAsset skeletonDataAsset = null;
			// The loader is given the owning graphic and the name of the field that the loaded
			// asset will fill.
			skeletonDataAsset =
					await GameEntity.LoaderCtrl.InnerLoadReferenceResource<SkeletonDataAsset>(assetPath, sg, nameof(sg.skeletonDataAsset));

			if (skeletonDataAsset == null)
			{
				Debug.LogError($"error SkeletonDataAsset path：{assetPath}");
				return;
			}

			// Unity's null check is true for a graphic destroyed while the await was pending, and
			// in that case nothing is assigned.
			if (sg == null) {

				return;
			}

			sg.skeletonDataAsset = skeletonDataAsset;

			// The skin name has to be set before Initialize(true), because Initialize rebuilds the
			// skeleton from the new data asset using initialSkinName.
			sg.initialSkinName = skinName;

			sg.Initialize(true);
		}
		catch (Exception e)
		{
			// Any failure is rethrown as a new exception whose message holds the graphic, path,
			// skin name and the original exception text, and onComplete is then skipped.
			throw new Exception(
				string.Format($"SetDataAsset graphic={sg} \n\rassetPath={assetPath} \n\rskinName={skinName} \n\re={e} "));
		}

		onComplete?.Invoke();
	}

	/// <summary>
	/// Fire-and-forget form of SetMaterialPathAsync.
	/// </summary>
	public static void SetMaterialPath (this SkeletonGraphic sg, string matPath)
	{
		SetMaterialPathAsync(sg, matPath).Coroutine();
	}

	/// <summary>
	/// 设置spine材质球
	/// </summary>
	public static async ETTask SetMaterialPathAsync (this SkeletonGraphic sg, string matPath)
	{
		if (sg == null || string.IsNullOrEmpty(matPath)) { return; }

		var mat = await GameEntity.LoaderCtrl.InnerLoadReferenceResource<Material>(matPath, sg, nameof(sg.material));

		if (mat == null)
		{
			Debug.LogError($"error material path：{matPath}");
			return;
		}

		// Skips the assignment when the graphic was destroyed while the material was loading.
		if (sg == null) {

			return;
		}

		sg.material = mat;
	}

	/// <summary>
	/// Replaces one slot's image with a sprite from Resources, then repacks the default skin plus
	/// that change into a single atlas that the graphic draws through OverrideTexture. An empty
	/// iconPath, or the literal text "null", only clears the slot's attachment on the skeleton.
	/// </summary>
	public static void SetUIRoleSkin (this SkeletonGraphic skeletonGraphic, string slotName, string attachmentName, string iconPath)
	{
		Skeleton skeleton = skeletonGraphic.Skeleton;

		// The first atlas asset's primary material is the template for both the cloned attachment
		// and the repacked output.
		Material mat = skeletonGraphic.SkeletonDataAsset.atlasAssets[0].PrimaryMaterial;

		var customSkin = new Skin("custom skin");

		//预设皮肤
		Skin sourceSkin = skeleton.Data.FindSkin("default");

		// the source attachment is just provided by the default skin here, but there could be more specific skins
		int slot_index = skeleton.FindSlot(slotName).Data.Index;

		if (string.IsNullOrEmpty(iconPath) || iconPath.Equals("null"))
		{
			skeletonGraphic.Skeleton.SetAttachment(slotName, null);
		}
		else
		{

			Sprite sprite = Resources.Load<Sprite>(iconPath); // slotName: name of the slot used by the mesh 
			// The clone is taken from the default skin's attachment for this slot and name, not
			// from the skin currently shown.
			Attachment newAttachment = sourceSkin.GetAttachment(slot_index, attachmentName).GetRemappedClone(sprite, mat, true);
			customSkin.SetAttachment(slot_index, slotName, newAttachment);
		}

		// The default skin goes in first so that the custom entry for the same slot and name,
		// added second, replaces it.
		var newSkin = new Skin("repacked skin");
		newSkin.AddSkin(skeleton.Data.DefaultSkin);
		newSkin.AddSkin(customSkin);

		Texture2D repackedAtlasTexture = null;
		Material outputMaterial = null;
		// GetRepackedSkin packs every region the skin uses into one new texture and material,
		// returned through the out values. From here on this graphic owns them.
		newSkin = newSkin.GetRepackedSkin("repacked skin", mat, out outputMaterial, out repackedAtlasTexture);
		skeleton.SetSkin(newSkin);
		skeleton.SetToSetupPose();

		// Update(0f) refreshes the skeleton for the new skin without advancing animation time.
		skeletonGraphic.Update(0f);

		skeletonGraphic.OverrideTexture = repackedAtlasTexture;

		// The texture and material from this graphic's previous call are destroyed only after the
		// new ones are in place. The weak table keys them by graphic without keeping the graphic
		// alive.
		if (repackedResources.TryGetValue(skeletonGraphic, out var previousRepacked))
		{
			repackedResources.Remove(skeletonGraphic);
			if (previousRepacked.Item1 != null) { UnityEngine.Object.Destroy(previousRepacked.Item1); }
			if (previousRepacked.Item2 != null) { UnityEngine.Object.Destroy(previousRepacked.Item2); }
		}
		// ConditionalWeakTable.Add throws when the key is already present, which is why the old
		// entry is removed first.
		repackedResources.Add(skeletonGraphic, Tuple.Create(repackedAtlasTexture, outputMaterial));

		// Releases the intermediate textures that AtlasUtilities cached while repacking.
		AtlasUtilities.ClearCache();
	}

	/// <summary>
	/// Returns false only for a null graphic, or for a skeleton with no current skin and no skin
	/// named "default". When it returns true a skin is current, so callers can write attachments
	/// into it.
	/// </summary>
	private static bool CheckSkinAndSetDefaultIfNull (this SkeletonGraphic sg)
	{
		if (sg == null)
		{
			UnityEngine.Debug.LogError("SkeletonGraphic is null !");
			return false;
		}

		if (sg.Skeleton.Skin == null)
		{
			Skeleton skeleton = sg.Skeleton;
			Skin skin = skeleton.Data.FindSkin("default");

			if (skin == null)
			{
				Debug.LogError("SkeletonGraphic default Skin is Null !");
				return false;
			}

			// If no skin was set, the current skin is now the skin object held by the skeleton
			// data, so attachment writes made by the callers below change that object.
			skeleton.SetSkin("default");
		}

		return true;
	}

	/// 切换附件
	public static void ChangeSkinAttachment (this SkeletonGraphic sg, string slotName, string attachmentName, Sprite newSprite)
	{
		if (!CheckSkinAndSetDefaultIfNull(sg))
		{
			return;
		}

		int slotIndex = sg.Skeleton.Data.FindSlot(slotName).Index;

		// Skeleton.GetAttachment looks in the current skin and then in the data's default skin, so
		// oldAttachment may come from the default skin.
		Attachment oldAttachment = sg.Skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			UnityEngine.Debug.LogErrorFormat("ChangeAttachment slot与attachment没有对应关系");
			return;
		}

		// Passing false means GetNewAttachment neither records nor destroys remapped materials for
		// UI graphics.
		Attachment newAttachment = GetNewAttachment(oldAttachment, newSprite, false);

		sg.Skeleton.Skin.SetAttachment(slotIndex, attachmentName, newAttachment);
		// SetSlotsToSetupPose resolves every slot's attachment again by name, which makes the
		// replaced entry show.
		sg.Skeleton.SetSlotsToSetupPose();
	}

	/// 切换附件
	public static async ETTask ChangeSkinAttachment (this SkeletonGraphic sg, string slotName, string attachmentName,
			string newSpritePath)
	{
		if (!CheckSkinAndSetDefaultIfNull(sg))
		{
			return;
		}

		var slot = sg.Skeleton.Data.FindSlot(slotName);
		// Unlike the Sprite overload, an unknown slot name is logged instead of failing on a null
		// lookup.
		if (slot == null)
		{
			Debug.LogErrorFormat("ChangeSkinAttachment slot[" + slotName + "]不存在");
			return;
		}

		int slotIndex = slot.Index;

		Attachment oldAttachment = sg.Skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			Debug.LogErrorFormat("ChangeSkinAttachment slot[" + slotName + "]与attachment[" + attachmentName + "]没有对应关系");
			return;
		}

		// The sprite is loaded asynchronously. Skeleton.Skin is read again after the await, so the
		// clone goes into whichever skin is current when loading finishes.
		Attachment newAttachment = await GetNewAttachment(oldAttachment, newSpritePath, false);

		sg.Skeleton.Skin.SetAttachment(slotIndex, attachmentName, newAttachment);
		sg.Skeleton.SetSlotsToSetupPose();
	}

	//移除附件
	public static void ClearAttachment (this SkeletonGraphic sg, string slotName, string attachmentName)
	{
		if (!CheckSkinAndSetDefaultIfNull(sg))
		{
			return;
		}

		int slotIndex = sg.Skeleton.Data.FindSlot(slotName).Index;
		Attachment oldAttachment = sg.Skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			UnityEngine.Debug.LogErrorFormat("ChangeAttachment slot[" + slotName + "]与attachment[" + attachmentName + "]没有对应关系");
			return;
		}

		sg.Skeleton.Skin.RemoveAttachment(slotIndex, attachmentName);
		sg.Skeleton.SetSlotsToSetupPose();
	}

	/// 相当于DOTween = SetLoops(0)，返回TrackEntry
	public static TrackEntry Play (this SkeletonGraphic sg, string animationName, int trackIndex = 0, bool isLoop = false)
	{
		// SetAnimation replaces whatever is on the track at once. Without isLoop the animation
		// plays a single time.
		return sg.AnimationState.SetAnimation(trackIndex, animationName, isLoop);
	}

	/// 播放一次后返回
	public static async ETTask PlayAndWaitComplete (this SkeletonGraphic sg, string animationName, int trackIndex = 0)
	{
		var isComplete = false; // 标记动画完成

		// Only the Complete event sets the flag here, so the wait ends when this entry reaches the
		// end of its animation.
		sg.Play(animationName, trackIndex)
				.OnComplete(_ => isComplete = true); // 具体动画执行完毕回调完成Task

		await new WaitUntil(() => isComplete);
	}

	/// 把动画压缩到指定时间
	public static TrackEntry PlayInSec (this SkeletonGraphic sg, string animName, float duration, int trackIndex = 0)
	{
		sg.timeScale = sg.GetDuration(animName) / duration;

		return sg.Play(animName, trackIndex)
				.OnComplete(_ => sg.timeScale = 1f);
	}

	/// 停止动画播放
	public static TrackEntry Stop (this SkeletonGraphic sg, float mixDuration = 0, int trackIndex = 0)
	{
		// The track mixes out to an empty animation over mixDuration seconds. With the default of
		// 0 the change is immediate.
		return sg.AnimationState.SetEmptyAnimation(trackIndex, mixDuration);
	}

	/// 获取动画播放时长
	public static float GetDuration (this SkeletonGraphic sg, string name) => sg.skeletonDataAsset.GetSkeletonData(false)
			.FindAnimation(name)
			.Duration;

	/// 根据名字设置皮肤
	public static void SetSkin (this SkeletonGraphic sg, params string[] skinName)
	{
		if (sg == null)
		{
			Debug.LogError("SetSkin: SkeletonGraphic is null. Check calling context (e.g., component not initialized).");
			return;
		}
		if (sg.Skeleton == null || sg.Skeleton.Data == null)
		{
			Debug.LogWarning("SetSkin: Skeleton or Data is null. Spine asset may not be loaded yet. Skipping.");
			return;
		}
		// The return value is not used, because the combined skin built below replaces the current
		// skin anyway.
		CheckSkinAndSetDefaultIfNull(sg);

		var skeleton = sg.Skeleton.Data;

		var skin = new Skin("CombinedSkin");

		foreach (var item in skinName)
		{
			var s = skeleton.FindSkin(item);
			if (s == null)
			{
				Debug.LogError("SetSkin skin[" + item + "]不存在。检查是否在当前 SkeletonData 中可用，或名称拼写/大小写错误。");
			}
			else
			{
				bool isValid = true;
				foreach (var attachment in s.Attachments) {
					// A slot index at or beyond Slots.Count points past this skeleton's slots, so
					// the whole skin is left out rather than added in part.
					if (attachment.SlotIndex >= skeleton.Slots.Count)
					{
						isValid = false;
						break;
					}
				}
				if (isValid)
				{
					skin.AddSkin(s);
				}
			}
		}

		sg.Skeleton.SetSkin(skin);
		sg.Skeleton.SetSlotsToSetupPose();

		sg.AnimationState.Apply(sg.Skeleton);
	}

	/// <summary>
	/// Dresses a role from config. The eye and body skins come from the role's skin entry; then
	/// each equipment slot gets a gear id and its sprites are swapped in asynchronously. Finally
	/// animationName loops on track 0.
	/// </summary>
	public static void ShowPlayerRoleSpine (this SkeletonGraphic skeletonGraphic, int roleId,
		MapField<int, EquipSlotData> gearingEquipMap, string animationName = "normal/idle", bool isShowSkin = true)
	{
		if (skeletonGraphic == null)
		{
			return;
		}

		var skin = new Skin(string.Empty);
		// A roleId below 1, such as 0 or -5, is raised to 1.
		roleId = Mathf.Max(roleId, 1);

		// Lets the graphic split its mesh across several canvas renderers, which is needed once
		// attachments use different materials.
		skeletonGraphic.allowMultipleCanvasRenderers = true;

		var currSkinName = PlayerCfgHelper.GetRoleSkin(roleId);

		var eyeSkinAndSkinList = ListPool<string>.Get();
		var eyeSkinName = currSkinName.anlasPath;
		var roleSkinName = currSkinName.boneAniamtion;
		eyeSkinAndSkinList.Add("EYE/" + eyeSkinName);
		eyeSkinAndSkinList.Add("Skin/" + roleSkinName);

		for (int i = 0; i < eyeSkinAndSkinList.Count; i++)
		{
			skin.AddSkin(skeletonGraphic.Skeleton.Data.FindSkin(eyeSkinAndSkinList[i]));
		}

		skeletonGraphic.Skeleton.Skin = skin;
		skeletonGraphic.Skeleton.SetSlotsToSetupPose();
		skeletonGraphic.AnimationState.Apply(skeletonGraphic.Skeleton);

		var gearingEquipPath = DictionaryPool<EquipSlot, int>.Get();

		// Map keys are cast to EquipSlot, and each equipped entry's Id is turned into an equip id
		// through BaseEquipCfgHelper.
		if (gearingEquipMap != null && gearingEquipMap.Count > 0) {

			foreach (var item in gearingEquipMap) {

				var equipId = BaseEquipCfgHelper.GetEquipId(item.Value.Id);
				gearingEquipPath[(EquipSlot)item.Key] = equipId;
			}
		}

		var equipSpinePath = PlayerCfgHelper.GetRoleBaseEquipSpine(roleId);
		foreach (var item in equipSpinePath)
		{
			// This is a plain OR. A base entry fills any slot that has no equipped gear, and when
			// isShowSkin is true it overwrites every slot it covers. For example, with a weapon
			// equipped the base weapon is skipped if isShowSkin is false and used if it is true.
			if (!gearingEquipPath.ContainsKey(item.Key) | isShowSkin)
			{
				gearingEquipPath[item.Key] = item.Value;
			}
		}

		foreach (var item in gearingEquipPath)
		{ 
			var itemSlot = item.Key;
			var equipList = EquipCfgHelper.GetSpritePaths(item.Value);
			foreach (var eq in equipList) {

				var equipSlot = eq.Key;
				var equipImagePath = eq.Value;
				var spineSlot = EquipCfgHelper.GetEquipSpineSlot(equipSlot);
				// The swaps are not awaited, so images appear as their sprites finish loading, in
				// no set order, and the animation below starts before they are done.
				skeletonGraphic.ChangeSkinAttachment(spineSlot.SlotName, spineSlot.AttachmentName, equipImagePath).Coroutine();
				
			}

		}
		// Returns the pooled list. It is only read above and not kept anywhere.
		ListPool<string>.Release(eyeSkinAndSkinList);

		skeletonGraphic.Play(animationName, 0, true);
		
		

	}

	/// <summary>
	/// Same flow as the MapField overload, except that equipped values come from a dictionary
	/// already keyed by EquipSlot, so no cast is needed.
	/// </summary>
	public static void ShowPlayerRoleSpine (this SkeletonGraphic skeletonGraphic, int roleId,
			Dictionary<EquipSlot, int> gearingEquipMap, string animationName = "normal/idle", bool isShowSkin = true)
	{
		if (skeletonGraphic == null)
		{
			return;
		}

		var skin = new Skin(string.Empty);
		roleId = Mathf.Max(roleId, 1);

		skeletonGraphic.allowMultipleCanvasRenderers = true;

		var currSkinName = PlayerCfgHelper.GetRoleSkin(roleId);

		var eyeSkinAndSkinList = ListPool<string>.Get();
		var eyeSkinName = currSkinName.anlasPath;
		var roleSkinName = currSkinName.boneAniamtion;
		eyeSkinAndSkinList.Add("EYE/" + eyeSkinName);
		eyeSkinAndSkinList.Add("Skin/" + roleSkinName);

		for (int i = 0; i < eyeSkinAndSkinList.Count; i++)
		{
			skin.AddSkin(skeletonGraphic.Skeleton.Data.FindSkin(eyeSkinAndSkinList[i]));
		}

		skeletonGraphic.Skeleton.Skin = skin;
		skeletonGraphic.Skeleton.SetSlotsToSetupPose();
		skeletonGraphic.AnimationState.Apply(skeletonGraphic.Skeleton);

		var gearingEquipPath = DictionaryPool<EquipSlot, int>.Get();

		if (gearingEquipMap != null && gearingEquipMap.Count > 0) {

			foreach (var item in gearingEquipMap) {

				var equipId = BaseEquipCfgHelper.GetEquipId(item.Value);
				gearingEquipPath[item.Key] = equipId;
			}
		}

		var equipSpinePath = PlayerCfgHelper.GetRoleBaseEquipSpine(roleId);
		foreach (var item in equipSpinePath)
		{
			if (!gearingEquipPath.ContainsKey(item.Key) | isShowSkin)
			{
				gearingEquipPath[item.Key] = item.Value;
			}
		}

		foreach (var item in gearingEquipPath)
		{ 
			var itemSlot = item.Key;
			var equipList = EquipCfgHelper.GetSpritePaths(item.Value);
			foreach (var eq in equipList) {

				var equipSlot = eq.Key;
				var equipImagePath = eq.Value;
				var spineSlot = EquipCfgHelper.GetEquipSpineSlot(equipSlot);
				skeletonGraphic.ChangeSkinAttachment(spineSlot.SlotName, spineSlot.AttachmentName, equipImagePath).Coroutine();
				
			}

		}
		ListPool<string>.Release(eyeSkinAndSkinList);
		skeletonGraphic.Play(animationName, 0, true);
	}
}
