/*
 * Window groups. Each value also serves as the index of that group's list in UICtrl.uiGroups.
 */
namespace Dortario.Framework
{
    // UI窗口分组
    public enum UIGroupEnum
    {
        None = 0,
        Bottom = 50,
        Main = 100,
        PopUp = 200,
        ScreenMask = 300,
        Guide = 400,
        MessageBox = 500,
        Tip = 600,
        Effect = 700,
    }
}
