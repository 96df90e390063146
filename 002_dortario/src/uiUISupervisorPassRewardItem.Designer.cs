using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorPassRewardItem : MonoBehaviour
{
    public RectTransform UISupervisorPassRewardSlot_Normal;
    public RectTransform UISupervisorPassRewardSlot_Vip;
    public RectMask2D UpProgress;
    public Image progressBarUp;
    public Image MidProgress;
    public Image progressBarMid;
    public RectMask2D DownProgress;
    public Image progressBarDown;
    public Image LockedProgressMid;
    public RectMask2D LockedProgressMax;
    public Image LevelNode;
    public MyText LevelText;
    public Image LockedMask;
    
    void Awake()
    {
        UISupervisorPassRewardSlot_Normal = transform.Find("UISupervisorPassRewardSlot_Normal#").GetComponent<RectTransform>();
        UISupervisorPassRewardSlot_Vip = transform.Find("UISupervisorPassRewardSlot_Vip#").GetComponent<RectTransform>();
        UpProgress = transform.Find("UpProgress").GetComponent<RectMask2D>();
        progressBarUp = transform.Find("UpProgress/progressBarUp").GetComponent<Image>();
        MidProgress = transform.Find("MidProgress").GetComponent<Image>();
        progressBarMid = transform.Find("MidProgress/progressBarMid").GetComponent<Image>();
        DownProgress = transform.Find("DownProgress").GetComponent<RectMask2D>();
        progressBarDown = transform.Find("DownProgress/progressBarDown").GetComponent<Image>();
        LockedProgressMid = transform.Find("LockedProgressMid").GetComponent<Image>();
        LockedProgressMax = transform.Find("LockedProgressMax").GetComponent<RectMask2D>();
        LevelNode = transform.Find("LevelNode").GetComponent<Image>();
        LevelText = transform.Find("LevelNode/LevelText").GetComponent<MyText>();
        LockedMask = transform.Find("LockedMask").GetComponent<Image>();
    }
}
