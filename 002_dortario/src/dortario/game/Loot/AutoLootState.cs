/*
 * Lists the steps of an automatic loot sequence, numbered 0 to 6 in the listed order.
 */
namespace Dortario.Game.Loot;

public enum AutoLootState
{
    None = 0,
    PlayLootAnim = 1,
    GetLootEquip = 2,
    ProcessOneEquip = 3,
    CheckIsAnyEquipNotProcess = 4,
    ThisLootEnd = 5,
    CheckAutoLootEnd = 6,
}
