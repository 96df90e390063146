/*
 * Both GetNewAttachment overloads clone an attachment onto a new sprite. For SkeletonAnimation
 * callers they also record the materials those clones produce in one static set, so that when a
 * recorded material is replaced it is destroyed along with its texture. The TrackEntry helpers add
 * callbacks to an entry and return that same entry, so they can be chained after Play.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.Game;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using Spine.Unity.AttachmentTools;
using UnityEngine;
using UnityEngine.UI;
using Event = Spine.Event;
using AnimationState = Spine.AnimationState;

/// <summary>
/// Spine 扩展 - 事件回调和 Attachment 工具方法
/// </summary>
public static partial class SpineExtension
{
	#region Attachment
	/// <summary>
	/// 得到一个新的附件，主要用于运行时随机提换皮肤的图片
	/// </summary>
	/// <param name="oldAttachment"> 默认的附件</param>
	/// <param name="newSprite">要替换的图片</param>
	/// <returns></returns>

	private static Attachment GetNewAttachment (
			Attachment oldAttachment,
			Sprite newSprite, bool isSkeletonAnimation)
	{

		// The source material is kept before cloning so it can be checked against the tracked set
		// afterwards.
		var removeMaterial = oldAttachment.GetMaterial();
		// The returned clone's material is the one tracked, so a later swap can destroy it.
		var newAttachment = Spine.Unity.AttachmentTools.AttachmentCloneExtensions.GetRemappedClone(
			oldAttachment,
			newSprite,
			removeMaterial,
			true,
			true,
			false,
			true,false,TextureFormat.RGBA32,false);
		// The clone's own material is the one that gets tracked.
		UnityEngine.Material tMaterial = Spine.Unity.SkeletonExtensions.GetMaterial(newAttachment);
		if (isSkeletonAnimation) {
			RemappedCloneAttachments.Add(tMaterial);
			// Only a material that an earlier swap added is destroyed, together with its main
			// texture. Other materials are left alone.
			if (RemappedCloneAttachments.Contains(removeMaterial)) {

				RemappedCloneAttachments.Remove(removeMaterial);
				GameObject.Destroy(removeMaterial.mainTexture);
				GameObject.Destroy(removeMaterial);
			}
		}


		return newAttachment;
	}

	/// <summary>
	/// Static and shared by every skeleton. It holds clone materials until a later swap on the same
	/// attachment destroys them.
	/// </summary>
	private static HashSet<UnityEngine.Material> RemappedCloneAttachments = new HashSet<UnityEngine.Material>();
	private static  async ETTask<Attachment> GetNewAttachment (
			Attachment oldAttachment,
			string iconResPath, bool isSkeletonAnimation)
	{
		AssetReleaseHandler resHandler = default;
		// The sprite comes through the loader together with a release handler, which is released
		// once the clone has been made.
		Sprite icon = await GameEntity.LoaderCtrl.LoadWithHandlerAsync<Sprite>(iconResPath, out resHandler);
		UnityEngine.Material removeMaterial = oldAttachment.GetMaterial();
		var newAttachMent =Spine.Unity.AttachmentTools.AttachmentCloneExtensions.GetRemappedClone(
			oldAttachment,
			icon,
			removeMaterial,
			true,
			true,
			true, true,false,TextureFormat.RGBA32,false);
		UnityEngine.Material tMaterial = Spine.Unity.SkeletonExtensions.GetMaterial(newAttachMent);
		if (isSkeletonAnimation) {

				RemappedCloneAttachments.Add(tMaterial);
				if (RemappedCloneAttachments.Contains(removeMaterial)) {

					RemappedCloneAttachments.Remove(removeMaterial);
					GameObject.Destroy(removeMaterial.mainTexture);
					GameObject.Destroy(removeMaterial);
				}
		}

		resHandler.Release();
		return newAttachMent;
	}
	#endregion

	#region 皮肤缓存创建管理

	private class CachedSkinData
	{
		public Skin skin;
		public Material material;
		public Texture2D atlas;
	}

	private static Dictionary<string, CachedSkinData>
			cacheSkin = new Dictionary<string, CachedSkinData>();

	private static Dictionary<string, Attachment>
			cacheAttachment = new Dictionary<string, Attachment>();

	#endregion

	#region Spine事件

	/// <summary>
	/// Each On* helper adds the delegate to the entry's event and returns the entry, so several can
	/// be chained.
	/// </summary>
	public static TrackEntry OnStart (this TrackEntry te, AnimationState.TrackEntryDelegate onStart)
	{
		te.Start += onStart;
		return te;
	}

	public static TrackEntry OnEnd (this TrackEntry te, AnimationState.TrackEntryDelegate onEnd)
	{
		te.End += onEnd;
		return te;
	}

	public static TrackEntry OnComplete (this TrackEntry te, AnimationState.TrackEntryDelegate onComplete)
	{
		te.Complete += onComplete;
		return te;
	}

	/// 添加Track Event事件
	public static TrackEntry OnEvent (this TrackEntry te, string eventName, Action onEvent)
	{
		// The handler receives every event on this entry and filters by the event data's name, so
		// onEvent runs each time a matching event is reached, once per loop.
		te.Event += (t, e) =>
		{
			if (e.Data.Name == eventName)
			{
				onEvent?.Invoke();
			}
		};
		return te;
	}
	#endregion
}
