/*
 * Same pattern for Employee owners: SetOwner fetches the Employee component, and despawn clears it
 * after the base cleanup.
 */
using UnityEngine;

public abstract class EmployeeModuleBase : ModuleBase
{
	protected Employee Owner { get; private set; }

	public override void OnObjectDespawn()
	{
		base.OnObjectDespawn();
		Owner = null;
	}

	public override ModuleBase SetOwner(GameObject owner)
	{
		Owner = owner.GetComponent<Employee>();
		return base.SetOwner(owner);
	}
}
