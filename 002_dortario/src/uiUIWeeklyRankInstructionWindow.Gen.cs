/*
 * Looks up the instruction window's images, arrows and tip by child name in Awake and stores them
 * in public fields for the window's code to use.
 */
using UnityEngine.UI;
public class uiUIWeeklyRankInstructionWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image Instruction1;
	public UnityEngine.UI.Image Arrow1;
	public UnityEngine.UI.Image Instruction2;
	public UnityEngine.UI.Image Arrow2;
	public UnityEngine.UI.Image Instruction3;
	public UnityEngine.UI.Image Arrow3;
	public UnityEngine.UI.Image Instruction4;
	public MyText Tip_MyText;
	public UnityEngine.UI.ContentSizeFitter Tip_ContentSizeFitter;
	
	/// <summary>
	/// Lookups happen once, in Awake, by exact child name. Renaming or moving a child breaks the
	/// matching line.
	/// </summary>
	private void Awake()
	{
		this.Instruction1 = transform.Find("Instruction1").GetComponent<UnityEngine.UI.Image>();
		this.Arrow1 = transform.Find("Arrow1").GetComponent<UnityEngine.UI.Image>();
		this.Instruction2 = transform.Find("Instruction2").GetComponent<UnityEngine.UI.Image>();
		this.Arrow2 = transform.Find("Arrow2").GetComponent<UnityEngine.UI.Image>();
		this.Instruction3 = transform.Find("Instruction3").GetComponent<UnityEngine.UI.Image>();
		this.Arrow3 = transform.Find("Arrow3").GetComponent<UnityEngine.UI.Image>();
		this.Instruction4 = transform.Find("Instruction4").GetComponent<UnityEngine.UI.Image>();
		// The MyText and the ContentSizeFitter both come from the same "Tip" child, so that object
		// must carry both components.
		this.Tip_MyText = transform.Find("Tip").GetComponent<MyText>();
		this.Tip_ContentSizeFitter = transform.Find("Tip").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		
	}
}
