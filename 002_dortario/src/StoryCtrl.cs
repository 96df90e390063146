/*
 * Opens the story window to play a story. On end, it closes the window and raises a Story_Finish
 * event carrying the id. IsPlayingStory is set only through SetPlayingState, and EndStory clears
 * it.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;

public class StoryCtrl : BaseCtrl
{
    public bool IsPlayingStory { get; private set; }

    public void PlayStory(int storyId)
    {
        // The story is recorded as played before the window opens. IsStoryLoaded stays false until
        // the window's async PlayStory returns.
        GameEntity.DataCtrl.Story.AddStoryToPlayedSet(storyId);
        IsStoryLoaded = false;
        GameEntity.UICtrl.OpenWindow<UIStoryWindow>(async (win) =>
        {
            await win.PlayStory(storyId);
            IsStoryLoaded = true;
        });
    }

    public void EndStory(int storyId)
    {
        this.IsPlayingStory = false;
        GameEntity.UICtrl.CloseWindow<UIStoryWindow>();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Story_Finish", storyId));
    }

    public void SetPlayingState(bool state)
    {
        this.IsPlayingStory = state;
    }

    public bool IsStoryLoaded { get; private set; } = true;
}
