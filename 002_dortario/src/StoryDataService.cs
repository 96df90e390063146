/*
 * Wraps a StoryData record to add, query and clear the ids of stories already played.
 */
using Dortario.Framework;
using Dortario.PB;

public class StoryDataService
{
    private StoryData data;
    public StoryDataService(StoryData d)
    {
        this.data = d;
    }

    public void AddStoryToPlayedSet(int storyId)
    {
        this.data.PlayedStories.Add(storyId);
    }

    public bool IsStoryPlayed(int storyId)
    {
        return this.data.PlayedStories.Contains(storyId);
    }

    public void ClearPlayedStories()
    {
        this.data.PlayedStories.Clear();
    }
}
