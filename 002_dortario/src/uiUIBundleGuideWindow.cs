/*
 * View holder that looks up the guide finger image and the embedded gift button by child path on
 * Awake.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIBundleGuideWindow : MonoBehaviour
{
	public Image      guideFinger;
	public GameObject uiUISuperGiftGuideBtn;
	private void Awake()
	{
		guideFinger = transform.Find("guideFinger").GetComponent<Image>();
		uiUISuperGiftGuideBtn = transform.Find("ui#UISuperGiftGuideBtn").gameObject;
	}
}
