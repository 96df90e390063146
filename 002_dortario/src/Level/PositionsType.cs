/*
 * Lists the kinds of positions in a level, numbered from zero in order.
 */
namespace Level
{
	public enum PositionsType
	{
		/// <summary>
		/// Zero, so it is the default for an unset value.
		/// </summary>
		None,			// 0
		AdventurerSpawnPosition,
		AdventurerExitPosition,
		Device,
		Employee,
		Warehouse,
		GatheringPoint,
		Monster,
		Investor,		// 8
		ActGoblin,      // 9
		TurningPoint,   // 10
		Statue,		    //11
		Decoration		//12
	}
}
