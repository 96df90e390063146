/*
 * Rebuilds the player's battle info whenever tactical unlock, enhance or equip events fire, and
 * sets up the guarantee window and draw pool when the tactical system unlocks.
 */
using Dortario.Framework;
using Dortario.PB;

public class TacticalEventCenter : MonoEventBinder
{
	[EventBinding("Tactical_Unlock")]
	[EventBinding("Tactical_Enhance")]
	[EventBinding("Tactical_EnhanceAll")]
	[EventBinding("Tactical_DressedChange")]
	private void OnTacticalDataChange(BaseEventArgs args)
	{
		BattleCfgHelper.RefreshPlayerBattleInfo();
	}

	[SystemStatusEventBinding(SystemIDEnum.Tactical)]
	private void OnSystemUnlock(BaseEventArgs args)
	{
		GameEntity.Tactical.InitGuaranteeLimitTime();
		GameEntity.Tactical.InitDrawPool();
	}
}
