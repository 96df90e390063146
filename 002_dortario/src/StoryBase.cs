/*
 * Base for story scenes: subclasses supply an id and Play, and End hands that id to the story
 * controller.
 */
using Dortario.Framework;
using UnityEngine;

public abstract class StoryBase : MonoBehaviour, IStoryPlayer
{
    public abstract int StoryId { get; }

    public abstract void Play();

    protected virtual void Awake()
    {
    }

    public void End()
    {
        GameEntity.Story.EndStory(this.StoryId);
    }
}
