/// <summary>
/// Activity tabs start at 11 so they never clash with the main tabs 1 to 6; 13 is unused.
/// </summary>
public enum MainTabEnum
{
	None = 0,
	GearBag = 1,//格纳库
	Explore = 2,//研究室
	Terrain = 3,//地图
	Challenge = 4, //挑战
	Store = 5, //商店
	Supervisor=6,// 飞船监督官
	Leaderboard_Act = 11,//<活动>排行榜
	Device_Act = 12,//<活动>生产线
	Manager_Act = 14,//<活动>自动化经理
}
