/*
 * Loads a story prefab by id under StoryParent, scales it and plays it. The skip button appears
 * two seconds after the window is shown, and the story is destroyed when the window is hidden.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.UIStoryWindow)]
public class UIStoryWindow : UIWindow
{
    /// <summary>
    /// Target height-to-width ratio. PlayStory's scale is 1 when the safe area's ratio equals this
    /// value, and larger for taller areas.
    /// </summary>
    private readonly float SCREEN_YX = 2.1666667f;

    [UIViewBinding]
    private uiUIStoryWindow ui;
    private StoryBase story;

    protected override async ETTask OnAwake()
    {
        ui.BtnJump.AddListener(OnJumpBtnClick);
    }

    protected override void OnDestroy() { }

    protected override async ETTask OnBeforeShow(object[] args = null)
    {
        ui.BtnJump.SetActive(false);
    }

    protected override async ETTask OnAfterShow(object[] args = null)
    {
        await new WaitForSeconds(2f);
        ui.BtnJump.SetActive(true);
    }

    protected override async ETTask OnAfterHide()
    {
        // story is set only by PlayStory, so it may be null when hiding before a story has
        // loaded.
        if (story != null)
        {
            Object.Destroy(story.gameObject);
        }
        story = null;
    }

    public async ETTask PlayStory(int id)
    {
        string prefabPath = StoryCfgHelper.GetStoryPrefabPath(id);
        var storyGo = await GameEntity.LoaderCtrl.InstantiateGameObject(prefabPath, ui.StoryParent.transform);
        storyGo.transform.localPosition = Vector3.zero;
        // Scales uniformly by the safe-area ratio divided by SCREEN_YX.
        storyGo.transform.localScale = Vector3.one * ((float)Screen.safeArea.height / Screen.safeArea.width) / SCREEN_YX;

        story = storyGo.GetComponent<StoryBase>();
        story.Play();
    }

    private void OnJumpBtnClick()
    {
        story.End();
    }
}
