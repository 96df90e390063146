/*
 * Shows a guide over a bundle offer. InitView stores the bundle id and, when that bundle is on
 * sale, fills the embedded gift button with its sell data, places it at the given world position,
 * and bounces a finger image over the same spot. The looping tween is kept in a field so
 * HideFinger can kill it when the window hides.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(131)]
public class UIBundleGuideWindow : UIWindow
{
	UISuperGiftGuideBtn uiUISuperGiftGuideBtn = new UISuperGiftGuideBtn();

	[UIViewBindingAttribute] private uiUIBundleGuideWindow ui;
	private int                                            bundleId;

	private Tweener fingerTween;

	protected override async ETTask OnAwake()
	{
		uiUISuperGiftGuideBtn.Awake(ui.uiUISuperGiftGuideBtn).Coroutine();
	}

	protected override void OnDestroy()
	{
		uiUISuperGiftGuideBtn.Destroy();
	}

	protected override async ETTask OnAfterHide()
	{
		HideFinger();
	}

	public void InitView(int bundleId, Vector3 pos)
	{
		this.bundleId = bundleId;
		ShowBundleGuideNode(pos);
	}

	private void ShowBundleGuideNode(Vector3 pos)
	{
		if (!GameEntity.DataCtrl.ActBundle.IsBundleOnSale(bundleId))
		{
			return;
		}

		uiUISuperGiftGuideBtn.Show(GameEntity.DataCtrl.ActBundle.GetActBundleSellData(bundleId));
		uiUISuperGiftGuideBtn.gameObject.transform.position = pos;

		PlayFingerAnim(pos);
	}

	private void PlayFingerAnim(Vector3 pos)
	{
		// Killing the previous tween first stops repeated InitView calls from stacking loops on
		// one finger.
		HideFinger();
		float m_y = 0;
		ui.guideFinger.transform.position = pos;
		// For example, a local y of 300 starts the finger at 180, and the yoyo then bounces it
		// between 180 and 300 every 0.5 s.
		m_y = ui.guideFinger.transform.localPosition.y - 120;
		ui.guideFinger.transform.rotation =
				Quaternion.Euler(0, 0, 0);
		ui.guideFinger.transform.localPosition = new Vector2(ui.guideFinger.transform.localPosition.x, m_y);

		fingerTween = ui.guideFinger.transform.DOLocalMoveY(m_y + 120, 0.5f)
		 .SetEase(Ease.OutSine)
		 .SetLoops(-1, LoopType.Yoyo);
		fingerTween.SetDelay(0.05f);
		// The finger stays hidden during the 0.05 s delay and becomes visible only when the tween
		// starts.
		fingerTween.OnStart(() => { ui.guideFinger.SetActive(true); });
	}

	private void HideFinger()
	{
		fingerTween?.Kill();
		ui.guideFinger.gameObject.SetActive(false);
	}
}
