/*
 * Shows a floating tip: InitView sets the text and icon, then slides the view from startPositionY
 * to targetPositionY over time seconds and closes the window.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;

namespace Dortario.Game
{
	[UIWindowConfigBinding((int)UIWindowEnum.UIUpgradeTipWindow)]
	public class UIUpgradeTipWindow : UIWindow
	{
        [UIViewBinding]
        uiUIUpgradeTipWindow ui;
		protected override async ETTask OnAwake()
		{
		}

		protected override void OnDestroy()
		{
		}
		public void InitView(string text, string iconPath, float startPositionY, float targetPositionY,float time)
		{
            ui.Text.SetText(text);
			ui.Icon_Image.SetSpritePath(iconPath);
			// Stops any tween still running on this transform, so a repeat call restarts the slide
			// instead of stacking a second move.
			transform.DOKill();
			transform.localPosition =new UnityEngine.Vector3(0,startPositionY,0);
			transform.DOLocalMoveY(targetPositionY, time).OnComplete(ToCloseWindow);
		}
    }

}
