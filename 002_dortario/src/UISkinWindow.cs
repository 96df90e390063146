/*
 * Builds the skin window and switches its pages. OnAwake wires the close and rename buttons, binds
 * the player card, and creates one tab per UISkinTabEnum value but only the character page.
 * OnBeforeShow refreshes the shown name. A Player_Tab_Change event carrying an int picks the tab,
 * and ChangeTab then flips the old and new tab states, hides the old page and shows the new one,
 * creating gallery or get pages and caching them in contentDict on first use. OnDestroy tears down
 * the card, every tab and every page made so far.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.Game;

/// <summary>
/// The character skin window: the player's avatar card (opens the portraits) and name (its button renames) on top,
/// a tab a page (characters, gallery, get), closed by its close button. A page is built on its tab's first visit.
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UISkinWindow)]
public class UISkinWindow : UIWindow
{
    [UIViewBinding]
    private uiUISkinWindow ui;

    /// <summary>
    /// Filled once in OnAwake with every enum value; ChangeTab indexes it directly, so a value with
    /// no tab would throw.
    /// </summary>
    private readonly Dictionary<UISkinTabEnum, UISkinTabItem> tabDict = new();
    /// <summary>
    /// Holds only the pages built so far. It starts with the character page under the initial
    /// currentTabEnum, which ChangeTab reads without a check when hiding the old page.
    /// </summary>
    private readonly Dictionary<UISkinTabEnum, UIElement> contentDict = new();
    private UISkinTabEnum currentTabEnum = UISkinTabEnum.Character;
    private readonly CommonPlayerItem playerItem = new();

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.RenameButton.AddListener(() => GameEntity.UICtrl.OpenWindow<UIChangeNameWindow>());
        // The player's own avatar card opens the portrait window.
        await playerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        playerItem.UpdateSelfInfo().SetOnClickAction(() => GameEntity.UICtrl.OpenWindow<UISkinAvatarWindow>());
        foreach (UISkinTabEnum tabEnum in Enum.GetValues(typeof(UISkinTabEnum)))
        {
            var tab = await GameEntity.UICtrl.CreateElement<UISkinTabItem>(ui.TabArea_HorizontalLayoutGroup.transform, UIWindowPath.UISkinTabItem);
            tab.InitView(tabEnum);
            tabDict.Add(tabEnum, tab);
        }
        contentDict.Add(currentTabEnum, await GameEntity.UICtrl.CreateElement<UISkinCharacterContent>(ui.ContentBackground.transform, UIWindowPath.UISkinCharacterContent));
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        ui.NameText_MyText.SetText(GameEntity.DataCtrl.PlayerData.GetName());
    }

    protected override void OnDestroy()
    {
        playerItem.Destroy();
        foreach (var tab in tabDict.Values) tab.Destroy();
        foreach (var content in contentDict.Values) content.Destroy();
    }

    private async ETTask ChangeTab(UISkinTabEnum newTabEnum)
    {
        if (currentTabEnum == newTabEnum)
        {
            return;
        }
        tabDict[currentTabEnum].ChangeState(false);
        tabDict[newTabEnum].ChangeState(true);
        contentDict[currentTabEnum].SetActivatedState(false);
        currentTabEnum = newTabEnum;
        if (!contentDict.TryGetValue(newTabEnum, out UIElement content))
        {
            // Any tab but Gallery that reaches here gets the get page; Character never does, since
            // its page exists from OnAwake.
            content = newTabEnum == UISkinTabEnum.Gallery
                ? await GameEntity.UICtrl.CreateElement<UISkinGalleryContent>(ui.ContentBackground.transform, UIWindowPath.UISkinGalleryContent)
                : await GameEntity.UICtrl.CreateElement<UISkinGetContent>(ui.ContentBackground.transform, UIWindowPath.UISkinGetContent);
            contentDict.Add(newTabEnum, content);
        }
        content.SetActivatedState(true);
    }

    [EventBinding(GameEventDefines.Player_Tab_Change)]
    private void OnTabChange(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> arg)
        {
            // Runs as a detached coroutine, so the handler returns before a new page has loaded;
            // events with other argument types are ignored.
            ChangeTab((UISkinTabEnum)arg.param1).Coroutine();
        }
    }
}
