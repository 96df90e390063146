/*
 * Caches a reward row's description, icon layout, progress text, get and jump buttons and claimed
 * marker by child path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOneCumulativePayRewardItem : MonoBehaviour {
    public MyText descTxt;
    public HorizontalLayoutGroup content;
    public MyText txtProgress;
    public ButtonPress btnGet;
    public ButtonPress btnJump;
    public Image getNode;
    /// <summary>
    /// The paths are relative to this object; a missing child makes GetComponent throw on a null
    /// Find result.
    /// </summary>
    private void Awake(){
		this.descTxt=transform.Find("#LeftTop/descTxt").GetComponent<MyText>();
		this.content=transform.Find("content").GetComponent<HorizontalLayoutGroup>();
		this.txtProgress=transform.Find("txtProgress").GetComponent<MyText>();
		this.btnGet=transform.Find("btnGet").GetComponent<ButtonPress>();
		this.btnJump=transform.Find("btnJump").GetComponent<ButtonPress>();
		this.getNode=transform.Find("getNode").GetComponent<Image>();
	}
}
