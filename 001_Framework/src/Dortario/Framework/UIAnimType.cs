/*
 * Lists the animation kinds a UI panel can use: none, or Anim1.
 */
namespace Dortario.Framework
{
    //界面附加属性，用来表示界面打开和关闭时的动画
    public enum UIAnimType
    {
        None,
        Anim1,
    }
}
