/// <summary>
/// Base for modules owned by a Device: SetOwner fetches the owner's Device component, and despawn
/// clears it after the base cleanup.
/// </summary>
public abstract class DeviceModule : ModuleBase
{
    protected Device Owner { get; private set; }

    public override void OnObjectDespawn()
    {
        base.OnObjectDespawn();
        Owner = null;
    }

    public override ModuleBase SetOwner(UnityEngine.GameObject owner)
    {
        Owner = owner.GetComponent<Device>();
        return base.SetOwner(owner);
    }
}
