/*
 * Holds the start window's view references, found by fixed child paths in Awake. The close button
 * and title sit under #TitleNode, and the other nodes sit directly under the root.
 */
using UnityEngine.UI;
using UnityEngine;
using Spine.Unity;

public class uiUIFlipBoxStartWindow : MonoBehaviour
{
	public ButtonPress closeBtn;
	public MyText titleText;
	public ButtonPress startBtn;
	public Image grayBtn;
	public MyText cdText;

	private void Awake()
	{
		closeBtn = transform.Find("#TitleNode/closeBtn").GetComponent<ButtonPress>();
		titleText = transform.Find("#TitleNode/titleText").GetComponent<MyText>();
		startBtn = transform.Find("startBtn").GetComponent<ButtonPress>();
		grayBtn = transform.Find("grayBtn").GetComponent<Image>();
		cdText = transform.Find("cdText").GetComponent<MyText>();
	}
}
