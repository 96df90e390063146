/*
 * Poolable module bound to an owner GameObject; SetOwner returns the module for chaining, and
 * Dispose hands it back to the EasyPoolKit pool.
 */
using Dortario.Framework;
using UnityEngine;

public class ModuleBase : EasyPoolKit.RecyclableObject
{
	protected GameObject Owner { get; set; }

	/// <summary>
	/// 初始化完成标记
	/// </summary>
	public bool IsInited { get; private set; }

	public override void OnObjectSpawn()
	{
		IsInited = false;
		base.OnObjectSpawn();
		IsInited = true;
	}

	public virtual ModuleBase SetOwner(GameObject owner)
	{
		Owner = owner;

		return this;
	}

	public void Dispose()
	{
		EasyPoolKit.ObjectPoolKit.Despawn(this);
	}
}
