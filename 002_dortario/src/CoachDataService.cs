/*
 * Holds the player's owned coach ids from CoachData and gives add, contains and list-copy access
 * to them.
 */
using System.Collections.Generic;
using Dortario.PB;

public class CoachDataService
{
    private CoachData data;
    public CoachDataService(CoachData data)
    {
        this.data = data;
    }
    public void AddInHaveCoachIds(int coachId)
    {
        data.HaveCoachIds.Add(coachId);
    }

    public bool HaveCoachByCoachId(int coachId)
    {
        return data.HaveCoachIds.Contains(coachId);
    }

    public List<int> GetHaveAllCoachIds()
    {
        // Returns a new list, so changing it does not change the stored ids.
        return new List<int>(data.HaveCoachIds.List);
    }
}
