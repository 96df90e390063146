/*
 * Binds the turntable window's widgets by child path in Awake, replacing any values set in the
 * inspector. Turntable is the image that UITurntableWindow rotates, and its children are the
 * reward slots that window fills. SpinBtn is a VideoButton, while close and free spin are plain
 * Buttons, which matches the two ways that window attaches listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class uiUITurntableWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.RectTransform TitleRoot;
	public UnityEngine.UI.Button CloseBtn;
	public UnityEngine.UI.Image Turntable;
	public UnityEngine.UI.Image Arrow;
	public UnityEngine.UI.Image Girl;
	public MyText TurntableCount;
	public VideoButton SpinBtn;
	public UnityEngine.RectTransform WatchAdArea;
	public UnityEngine.RectTransform UseTicketArea;
	public UnityEngine.UI.Button FreeSpinBtn;
	public UnityEngine.UI.Image TurntableCountNotEnough;
	public MyText RecoverCD;
	private void Awake()
	{
		this.TitleRoot = base.transform.Find("#Bg/TitleRoot").GetComponent<UnityEngine.RectTransform>();
		this.CloseBtn = base.transform.Find("#Bg/CloseBtn").GetComponent<UnityEngine.UI.Button>();
		this.Turntable = base.transform.Find("#Bg/Turntable").GetComponent<UnityEngine.UI.Image>();
		this.Arrow = base.transform.Find("#Bg/Arrow").GetComponent<UnityEngine.UI.Image>();
		this.Girl = base.transform.Find("#Bg/Girl").GetComponent<UnityEngine.UI.Image>();
		this.TurntableCount = base.transform.Find("#Bg/TurntableCount").GetComponent<MyText>();
		this.SpinBtn = base.transform.Find("#Bg/SpinBtn").GetComponent<VideoButton>();
		// The watch-ad and use-ticket areas sit under the spin button's "#btn" child, so hiding
		// the spin button hides them too.
		this.WatchAdArea = base.transform.Find("#Bg/SpinBtn/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
		this.UseTicketArea = base.transform.Find("#Bg/SpinBtn/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();
		this.FreeSpinBtn = base.transform.Find("#Bg/FreeSpinBtn").GetComponent<UnityEngine.UI.Button>();
		this.TurntableCountNotEnough = base.transform.Find("#Bg/TurntableCountNotEnough").GetComponent<UnityEngine.UI.Image>();
		this.RecoverCD = base.transform.Find("#Bg/RecoverCD").GetComponent<MyText>();
	}
}
