/*
 * Maps each chest type to one opener instance created in InitCtrl and hands that same instance to
 * every caller. Callers must Init the returned opener with their chest detail. A type that was
 * never registered makes the dictionary lookup throw.
 */
using System.Collections.Generic;
using Dortario.Framework;

public class OpenChestCtrl : BaseCtrl
{
    private Dictionary<ChestType, IOpenChest> openChestHelpers = new Dictionary<ChestType, IOpenChest>();

    public override void InitCtrl()
    {
        InitOpenChestHelpers();
    }

    public IOpenChest GetOpenChestHelper(ChestType chestType)
    {
        return openChestHelpers[chestType];
    }

    private void InitOpenChestHelpers()
    {
        openChestHelpers.Add(ChestType.Print, new PrintChestOpener());
        openChestHelpers.Add(ChestType.Prop, new PropChestOpener());
        openChestHelpers.Add(ChestType.ActivityChest, new ActivityStoreChestOpener());
        openChestHelpers.Add(ChestType.Pet, new PetBoxChestOpener());
        openChestHelpers.Add(ChestType.Tactical, new TacticalChestOpener());
    }
}
