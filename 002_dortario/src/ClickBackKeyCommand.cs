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
    /// The topmost window of the checked groups takes the key: it closes as it closes itself (OnBackKeyClick) if it
    /// listens to the back key (enableBackKey), and a window that doesn't listen keeps the key from the windows
    /// beneath it; with none open, asks whether to quit.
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
            if (window != null && Array.IndexOf(ExcludedWindows, window.WindowName) < 0)
            {
                if (window.EnableBackKey)
                {
                    window.OnBackKeyClick();
                }
                return;
            }
        }
    }
}
