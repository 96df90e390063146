using Dortario.Framework;

[EventCommand("Event_Click_BackKey")]
internal class ClickBackKeyCommand : BaseCommand
{
    /// <summary>
    /// UI groups checked when the back key is pressed. The named windows are excluded from back-key
    /// handling.
    /// </summary>
    private static UIGroupEnum[] BackKeyCheckEnums = new[]
    {
        UIGroupEnum.Main,
        UIGroupEnum.ScreenMask,
        UIGroupEnum.Tip,
        UIGroupEnum.Guide,
    };
    private static string[] ExcludedWindows = new[] {"MainWindow", "UITopWindow", "UIBottomWindow", "UIAdBubbleWindow"};
}
