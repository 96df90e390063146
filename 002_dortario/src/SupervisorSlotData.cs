/*
 * Plain field container for one supervisor slot: unlock and terrain-arrival state, quality, job,
 * appearance, level, and star progress with piece counts.
 */
using Dortario.Framework;
using Dortario.PB;

public class SupervisorSlotData
{
    public int SupervisorId;
    public bool IsUnlocked;
    public bool IsArriveTerrain;
    public string ArriveTerrainName;
    public int ArriveTerrainId;
    public SupervisorQuality Quality;
    public JobType Job;
    public int AppearanceId;
    public int Level;
    public int Star;
    public int MaxStar;
    public double PieceNum;
    public double NextStarPieceNum;
    public bool IsWorking;
}
