/*
 * View references for the invite panel, each resolved once in Awake by a fixed path under this
 * transform. Paths are grouped under #topInvite, #list and #code, with the redeem button directly
 * below the root.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasTreeInvite : MonoBehaviour
{
    public ButtonPress infoBtn2;
    public ScrollRect inviteScrollView;
    public ButtonPress inviteBtn;
    public MyText myCode;
    public MyText todayInviteCount;
    public Button copyCodeBtn;
    public Image inviteAwardNode;
    public ButtonPress inviteAwardImg;
    public MyText inviteAwardNum;
    public ButtonPress redeemCodeBtn;
    public MyText redeemCodeLimit;

    /// <summary>
    /// A path that no longer exists makes Find return null and the GetComponent call throw.
    /// </summary>
    private void Awake()
    {
        this.infoBtn2 = this.transform.Find("#topInvite/infoBtn2").GetComponent<ButtonPress>();
        this.inviteScrollView = this.transform.Find("#list/inviteScrollView").GetComponent<ScrollRect>();
        this.inviteBtn = this.transform.Find("#list/inviteBtn").GetComponent<ButtonPress>();
        this.myCode = this.transform.Find("#code/#bg/myCode").GetComponent<MyText>();
        this.todayInviteCount = this.transform.Find("#code/todayInviteCount").GetComponent<MyText>();
        // Unlike most buttons here, copyCodeBtn is a plain Button, so its listener goes through
        // onClick.
        this.copyCodeBtn = this.transform.Find("#code/copyCodeBtn").GetComponent<Button>();
        this.inviteAwardNode = this.transform.Find("#code/inviteAwardNode").GetComponent<Image>();
        this.inviteAwardImg = this.transform.Find("#code/inviteAwardNode/inviteAwardImg").GetComponent<ButtonPress>();
        this.inviteAwardNum = this.transform.Find("#code/inviteAwardNode/inviteAwardNum").GetComponent<MyText>();
        this.redeemCodeBtn = this.transform.Find("redeemCodeBtn").GetComponent<ButtonPress>();
        this.redeemCodeLimit = this.transform.Find("redeemCodeBtn/redeemCodeLimit").GetComponent<MyText>();
    }
}
