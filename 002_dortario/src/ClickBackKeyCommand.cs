using System;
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

    /// <summary>
    /// Closes the topmost window of the checked groups as it closes itself (OnBackKeyClick), if it listens
    /// to the back key (enableBackKey); with none open, asks whether to quit.
    /// </summary>
    protected override void Run(BaseEventArgs args)
    {
        if (!BaseEntity.UICtrl.HasOpenWindow(BackKeyCheckEnums, ExcludedWindows))
        {
            BaseEntity.UICtrl.OpenWindow<UIQuitGame>();
            return;
        }
        for (int i = BackKeyCheckEnums.Length - 1; i >= 0; i--)
        {
            var window = BaseEntity.UICtrl.GetTopOpenWindowByGroup(BackKeyCheckEnums[i]);
            if (window != null && window.EnableBackKey && Array.IndexOf(ExcludedWindows, window.WindowName) < 0)
            {
                window.OnBackKeyClick();
                return;
            }
        }
    }
}
