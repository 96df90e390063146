/*
 * Caches the Adventurer component of the owning GameObject when the owner is set, and clears it on
 * despawn.
 */
using UnityEngine;

public class AdventurerModule : ModuleBase
{
    protected Adventurer Owner { get; private set; }

    public override void OnObjectDespawn()
    {
        base.OnObjectDespawn();

        Owner = null;
    }

    public override ModuleBase SetOwner(GameObject owner)
    {
        Owner = owner.GetComponent<Adventurer>();
        return base.SetOwner(owner);
    }
}
