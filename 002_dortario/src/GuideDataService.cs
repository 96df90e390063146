/*
 * Reads and updates the saved guide progress held in one GuideData record: completed group ids,
 * completed guide id strings, a one-time flag for the lottery ticket reward, and the current task
 * group id. Every change is written straight into that record.
 */
using Google.Protobuf.Collections;
using Dortario;
using Dortario.PB;

public class GuideDataService
{
    private GuideData data;
    public GuideDataService(GuideData d)
    {
        data = d;
    }
    
    public bool IsGroupComplete(GuideGroupEnum groupID)
    {
        return data.GuideGroups.Contains((int)groupID);
    }
    public bool IsGroupComplete(int groupID)
    {
        return data.GuideGroups.Contains(groupID);
    }
    
    public void CompleteGuideGroup(int groupID)
    {
        // The Contains check keeps each group id in the list at most once, even when completion is
        // reported repeatedly.
        if (!data.GuideGroups.Contains(groupID)) data.GuideGroups.Add(groupID);
    }

    public bool IsIDComplete(string guideID)
    {
        return data.GuideIds.Contains(guideID);
    }
    
    public void CompleteGuideID(string guideID)
    {
        if (!data.GuideIds.Contains(guideID)) data.GuideIds.Add(guideID);
    }

    public void RemoveGuideGroupData(int groupID)
    {
        if (data.GuideGroups.Contains(groupID)) data.GuideGroups.Remove(groupID);
    }

    public void ClearGuideData()
    {
        data.GuideIds.Clear();
        data.GuideGroups.Clear();
        data.HasGetLotty20Ticket = false;
        // Clearing sets the current task group to 0, while CompleteGuideTaskGroupID sets it to -1.
        data.CurTaskGroupID = 0;
    }

    public bool HasGetLotty20Ticket()
    {
        return data.HasGetLotty20Ticket;
    }

    public void SetGetLotty20Ticket()
    {
        data.HasGetLotty20Ticket = true;
    }

    public int CurTaskGroupID =>  data.CurTaskGroupID;

    public void SetCurGuideTaskGroupID(int groupID) => data.CurTaskGroupID = groupID;

    public void CompleteGuideTaskGroupID(int groupID)
    {
        // Appended without a Contains check.
        data.CompletedTaskGroupIDs.Add(groupID);
        data.CurTaskGroupID = -1;
    }
}
