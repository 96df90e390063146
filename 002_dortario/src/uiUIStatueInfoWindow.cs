/*
 * View holder for the statue info window. Awake caches two buttons, the statue spine and four text
 * fields from fixed paths under "#bg". The income and limit texts sit under a child literally
 * named "#", inside "#income" and "#upperLimit".
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///UIStatueInfoWindow 
///</sunmary>
public class uiUIStatueInfoWindow : MonoBehaviour
{
	public ButtonPress btnInfo;
	public ButtonPress btnClose;
	/// <summary>
	/// Plays the idle and action animations driven by the window's loop.
	/// </summary>
	public Spine.Unity.SkeletonGraphic spineStatue;
	public MyText txtStatueName;
	public MyText txtStatueDesc;
	public MyText txtIncom;
	public MyText txtUpperLimit;

	private void Awake()
	{
		btnInfo = transform.Find("#bg/btnInfo").GetComponent<ButtonPress>();
		btnClose = transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
		spineStatue = transform.Find("#bg/spineStatue").GetComponent<Spine.Unity.SkeletonGraphic>();
		txtStatueName = transform.Find("#bg/txtStatueName").GetComponent<MyText>();
		txtStatueDesc = transform.Find("#bg/txtStatueDesc").GetComponent<MyText>();
		// The "#" segment is a real node name, matched literally.
		txtIncom = transform.Find("#bg/#/#income/txtIncom").GetComponent<MyText>();
		txtUpperLimit = transform.Find("#bg/#/#upperLimit/txtUpperLimit").GetComponent<MyText>();
	}
}
