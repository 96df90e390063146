/*
 * The same loading, attachment, skin and playback helpers for SkeletonAnimation components, plus
 * UpdateSkin, which repacks a changed copy of the default skin and returns the new skin, material
 * and texture. Unlike the UI versions, attachment swaps here pass true to GetNewAttachment, so
 * remapped materials are tracked and the material they replace is destroyed. Speed changes in
 * PlayInSec apply to the track entry and not to the whole component.
 */
using ET;
using System;
using System.Linq;
using Coffee.UIExtensions;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using Spine.Unity.AttachmentTools;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;

public static partial class SpineExtension
{
	/// <summary>
	/// Fire-and-forget start of SetDataAssetAsync. This overload takes no completion callback.
	/// </summary>
	public static void SetDataAsset (this SkeletonAnimation sa, string assetPath, string skinName)
	{
		SetDataAssetAsync(sa, assetPath, skinName).Coroutine();
	}

	public static async ETTask SetDataAssetAsync (this SkeletonAnimation sa, string assetPath, string skinName)
	{
		if (sa == null || string.IsNullOrEmpty(assetPath)) { return; }

		try
		{
			SkeletonDataAsset skeletonDataAsset = null;
			skeletonDataAsset =
					await GameEntity.LoaderCtrl.InnerLoadReferenceResource<SkeletonDataAsset>(assetPath, sa, nameof(sa.skeletonDataAsset));

			if (skeletonDataAsset == null)
			{
				Debug.LogError($"error SkeletonDataAsset path：{assetPath}");
				return;
			}

			// Unity's null check catches a component destroyed while the asset was loading.
			if (sa == null) {

				return;
			}

			sa.skeletonDataAsset = skeletonDataAsset;

			// Must be set before Initialize(true), which builds the skeleton using
			// initialSkinName.
			sa.initialSkinName = skinName;

			sa.Initialize(true);
		}
		catch (Exception e)
		{
			// Rethrows with the component, path, skin name and the original exception text in the
			// message.
			throw new Exception(
				string.Format($"SetDataAsset graphic={sa} \n\rassetPath={assetPath} \n\rskinName={skinName} \n\re={e} "));
		}
	}

	/// <summary>
	/// 动态替换皮肤的图片 返回一个皮肤
	/// </summary>
	/// <param name="skeletonAnimation"></param>
	/// <param name="slotName">slot Name：一般为element下插槽名挂载SkeletonAnchor的那个节点的名称，这样子骨骼会自动匹配位置。</param>
	/// <param name="attachmentName">Attachment Name：在spine里面起的附件名</param>
	/// <param name="attachSprite">需要换的图片</param>
	/// <param name="newName">new skin name</param>
	public static (Skin, Material, Texture2D) UpdateSkin (
			this SkeletonAnimation skeletonAnimation,
			string slotName,
			string attachmentName,
			Sprite attachSprite,
			string newName)
	{
		// Forces the default skin first, so the skeleton shows exactly the skin that is copied
		// below.
		var sk = skeletonAnimation.skeleton;
		sk.SetSkin("default");
		//预设皮肤
		var sourceSkin = sk.Data.FindSkin("default");
		var skin = new Skin("CollectedSkin");
		// CopySkin fills a new skin from the default skin, so the SetAttachment below changes only
		// the copy.
		skin.CopySkin(sourceSkin);

		// the source attachment is just provided by the default skin here, but there could be more specific skins
		int slotIndex = sk.FindSlot(slotName).Data.Index;

		Attachment attachment = skin.GetAttachment(slotIndex, attachmentName);

		if (attachment == null)
		{
			Debug.LogError(
					$"没有找到附件:slotName:{slotName} attachmentName:{attachmentName}");
		}
		else
		{
			// The clone keeps the original attachment's material as its source material.
			attachment = attachment.GetRemappedClone(attachSprite
					, attachment.GetMaterial()
					, true);
		}

		// When no attachment was found nothing is stored under that name.
		if (attachment != null) skin.SetAttachment(slotIndex, attachmentName, attachment);

		var mat = skeletonAnimation.SkeletonDataAsset.atlasAssets[0].PrimaryMaterial;
		// GetRepackedSkin packs every region into one new texture and material, returned through
		// the out values. The caller receives them in the tuple and owns them, and nothing here
		// destroys earlier ones.
		Skin newSkin = skin.GetRepackedSkin(newName
				, mat
				, out var outputMaterial
				, out var outputAtlasTexture
				, 1024
				, 2
				, TextureFormat.RGBA32
				, false
				, true
				, true);

		sk.Skin = newSkin;
		sk.SetSlotsToSetupPose();

		// Releases the textures AtlasUtilities cached during repacking.
		AtlasUtilities.ClearCache();

		return (newSkin, outputMaterial, outputAtlasTexture);
	}

	#region ChangeSkinAttachment

	/// <summary>
	/// 返回值代表SkeletonAnimation皮肤时是否要进行清除缓存
	/// </summary>
	private static bool CheckSkinAndSetDefaultIfNull (this SkeletonAnimation sa)
	{
		// Returns false for a null component, or when no skin is set and none is named "default".
		// Otherwise a skin is current afterwards; if there was none, it is the data's own default
		// skin object.
		if (sa == null)
		{
			Debug.LogError("SkeletonAnimation is null !");
			return false;
		}

		if (sa.skeleton.Skin == null)
		{
			var skeleton = sa.skeleton;
			var skin = skeleton.Data.FindSkin("default");

			if (skin == null)
			{
				Debug.LogError("default Skin is Null !");
				return false;
			}

			skeleton.SetSkin(skin);
		}

		return true;
	}

	/// 切换附件
	public static void ChangeSkinAttachment (this SkeletonAnimation sa, string slotName, string attachmentName,
			Sprite newSprite)
	{
		if (!CheckSkinAndSetDefaultIfNull(sa))
		{
			return;
		}

		int slotIndex = sa.skeleton.Data.FindSlot(slotName).Index;

		Attachment oldAttachment = sa.skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			Debug.LogErrorFormat("ChangeAttachment slot与attachment没有对应关系");
			return;
		}

		// Passing true makes GetNewAttachment record the clone's material, and destroy the
		// replaced material if an earlier swap had recorded it.
		Attachment newAttachment = GetNewAttachment(oldAttachment, newSprite, true);

		sa.skeleton.Skin.SetAttachment(slotIndex, attachmentName, newAttachment);
		sa.skeleton.SetSlotsToSetupPose();
	}

	/// 切换附件
	public static async ETTask ChangeSkinAttachment (this SkeletonAnimation sa, string slotName, string attachmentName,
			string newSpritePath)
	{

		if (!CheckSkinAndSetDefaultIfNull(sa))
		{
			return;
		}

		var slot = sa.skeleton.Data.FindSlot(slotName);
		if (slot == null)
		{
			Debug.LogErrorFormat("ChangeSkinAttachment slot[" + slotName + "]不存在");
			return;
		}

		int slotIndex = slot.Index;

		Attachment oldAttachment = sa.skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			Debug.LogErrorFormat("ChangeSkinAttachment slot[" + slotName + "]与attachment[" + attachmentName + "]没有对应关系");
			return;
		}

		// Skeleton.Skin is read again after the load, so the clone is stored in the skin that is
		// current when loading finishes.
		Attachment newAttachment = await GetNewAttachment(oldAttachment, newSpritePath, true);

		sa.skeleton.Skin.SetAttachment(slotIndex, attachmentName, newAttachment);
		sa.skeleton.SetSlotsToSetupPose();
	}

	//移除附件
	public static void ClearAttachment (this SkeletonAnimation sa, string slotName, string attachmentName)
	{
		if (!CheckSkinAndSetDefaultIfNull(sa))
		{
			return;
		}

		// Skeleton.GetAttachment also looks in the data's default skin, and RemoveAttachment then
		// acts on the current skin only.
		int slotIndex = sa.skeleton.Data.FindSlot(slotName).Index;
		Attachment oldAttachment = sa.skeleton.GetAttachment(slotIndex, attachmentName);

		if (oldAttachment == null)
		{
			Debug.LogErrorFormat("ChangeAttachment slot[" + slotName + "]与attachment[" + attachmentName + "]没有对应关系");
			return;
		}

		sa.skeleton.Skin.RemoveAttachment(slotIndex, attachmentName);
		sa.skeleton.SetSlotsToSetupPose();
	}

	#endregion

	/// 相当于DOTween = SetLoops(0)，返回TrackEntry
	public static TrackEntry Play (this SkeletonAnimation sa, string animationName, int trackIndex = 0, bool isLoop = false)
	{
		// Replaces the track's current entry at once. By default the animation plays once.
		return sa.AnimationState.SetAnimation(trackIndex, animationName, isLoop);
	}

	/// 播放一次后返回
	public static async ETTask PlayAndWaitComplete (this SkeletonAnimation sa, string animationName, int trackIndex = 0)
	{
		var isComplete = false; // 标记动画完成

		var entry = sa.Play(animationName, trackIndex)
				.OnComplete(_ => isComplete = true); // 具体动画执行完毕回调完成Task
		// End is also hooked, so the wait also finishes when the entry is replaced or cleared, not
		// only when it completes.
		entry.End += _ => isComplete = true;

		await new WaitUntil(() => isComplete);
	}

	/// 把动画压缩到指定时间
	public static TrackEntry PlayInSec (this SkeletonAnimation sa, string animName, float duration, int trackIndex = 0)
	{
		// Changes only this entry's speed: a 3 s animation with a duration of 1.5 gets a TimeScale
		// of 2, and other tracks are unaffected. Complete sets the entry's TimeScale back to 1.
		var playAnim = sa.Play(animName, trackIndex)
				.OnComplete(trackEntry => trackEntry.TimeScale = 1f);
		playAnim.TimeScale = sa.GetDuration(animName) / duration;
		return playAnim;

	}

	/// <summary>
	/// Checks every track; an empty track slot is null and is skipped.
	/// </summary>
	public static bool IsPlaying (this SkeletonAnimation sa, string animationName) => sa.AnimationState.Tracks.Any(t => t != null && t.Animation.Name == animationName);

	/// 停止动画播放
	public static TrackEntry Stop (this SkeletonAnimation sa, float mixDuration = 0, int trackIndex = 0)
	{
		// The track mixes to an empty animation over mixDuration seconds.
		return sa.AnimationState.SetEmptyAnimation(trackIndex, mixDuration);
	}

	/// 获取动画播放时长
	public static float GetDuration (this SkeletonAnimation sa, string name) => sa.skeletonDataAsset.GetSkeletonData(false)
			.FindAnimation(name)
			.Duration;

	/// 根据名字设置皮肤
	public static void SetSkin (this SkeletonAnimation skeletonAnimation, params string[] skinName)
	{
		if (skeletonAnimation == null)
		{
			Debug.LogError("SetSkin: SkeletonAnimation is null. Check calling context (e.g., component not initialized).");
			return;
		}
		if (skeletonAnimation.skeleton == null || skeletonAnimation.skeleton.Data == null)
		{
			Debug.LogWarning("SetSkin: Skeleton or Data is null. Spine asset may not be loaded yet. Skipping.");
			return;
		}
		CheckSkinAndSetDefaultIfNull(skeletonAnimation);

		var skeleton = skeletonAnimation.skeleton.Data;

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
					// A skin that points past the skeleton's slots is left out as a whole.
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

		skeletonAnimation.skeleton.SetSkin(skin);
		skeletonAnimation.skeleton.SetSlotsToSetupPose();
		skeletonAnimation.state.Apply(skeletonAnimation.skeleton);
	}
}
