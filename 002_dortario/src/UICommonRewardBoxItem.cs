/*
 * Drives a reward chest tile that has an unclaimed button, a claimed button and a pop-out preview
 * of the reward icon and count. InitView fills the preview, and tapping the unclaimed button opens
 * or closes it. Setting IsAlreadyGet swaps the two buttons and closes the preview. Reset returns a
 * reused tile to the unclaimed, closed state.
 */
using System;
using ET;
using Dortario.Framework;
using Spine.Unity;
using Random = UnityEngine.Random;

/// <summary>
/// 画面右下角专用 箱子
/// </summary>
public class UICommonRewardBoxItem : UIElement
{
    [UIViewBinding]
    private uiUICommonRewardBoxItem ui;
    
    private bool m_isShowReward;
    private bool m_isAlreadyGet;
    public bool IsAlreadyGet
    {
        get => m_isAlreadyGet;
        set
        {
            // The UI is refreshed only when the value actually changes.
            if (m_isAlreadyGet != value)
            {
                m_isAlreadyGet = value;
                m_updateBox(value);
            }
        }
    }

    private BaseRewardItem m_rewardItem;
    protected override async ETTask OnAwake()
    {
        ui.btnNoGet.AddListener(m_onClickNoGet);
    }

    protected override void OnDestroy()
    {
    }
    
    public void InitView(BaseRewardItem rewardItem,int progValue = -1)
    {
        m_rewardItem = rewardItem;
        ui.imgRewardIcon.SetSpritePath(rewardItem.IconPath);
        ui.txtRewardNum.SetText(rewardItem.AwardPropCount.ToString());
        // The default of -1 hides the progress label, while 0 or more shows it; the text is set
        // either way.
        ui.txtProgressValue.SetActive(progValue > -1);
        ui.txtProgressValue.SetText(progValue.ToString());
    }

    /// <summary>
    /// 复用时
    /// </summary>
    public void Reset()
    {
        // This writes the backing field directly, so the setter's change check is bypassed and the
        // UI is set by hand below.
        m_isAlreadyGet = false;
        m_isShowReward = false;
        m_rewardItem = null;
        ui.tranShowReward.SetActive(false);
        ui.btnAlreadyGet.SetActive(false);
        ui.btnNoGet.SetActive(true);
    }
    
    public void GetReward()
    {
        // Does nothing until InitView has stored an item, and passes the icon's world position to
        // RewardGet.
        m_rewardItem?.RewardGet(true, 1, ui.imgRewardIcon.transform.position, default, false);
    }

    private void m_updateBox(bool isAlreadyGet)
    {
        ui.btnAlreadyGet.SetActive(isAlreadyGet);
        ui.btnNoGet.SetActive(!isAlreadyGet);

        // Any open preview is closed whenever the claimed state changes.
        ui.tranShowReward.SetActive(false);
    }

    private void m_onClickNoGet()
    {
        // Each tap flips the preview, and m_isShowReward tracks its current state.
        ui.tranShowReward.SetActive(!m_isShowReward);
        m_isShowReward = !m_isShowReward;
    }
}

public class uiUICommonRewardBoxItem : UnityEngine.MonoBehaviour
{
	public ButtonPress btnNoGet;
	public ButtonPress btnAlreadyGet;
	public UnityEngine.UI.Image tranShowReward;
	public UnityEngine.UI.Image imgRewardIcon;
	public MyText txtRewardNum;
	public MyText txtProgressValue;

	void Awake()
	{
		this.btnNoGet = transform.Find("btnNoGet").GetComponent<ButtonPress>();
		this.btnAlreadyGet = transform.Find("btnAlreadyGet").GetComponent<ButtonPress>();
		this.tranShowReward = transform.Find("tranShowReward").GetComponent<UnityEngine.UI.Image>();
		this.imgRewardIcon = transform.Find("tranShowReward/imgRewardIcon").GetComponent<UnityEngine.UI.Image>();
		this.txtRewardNum = transform.Find("tranShowReward/imgRewardIcon/txtRewardNum").GetComponent<MyText>();
		this.txtProgressValue = transform.Find("txtProgressValue").GetComponent<MyText>();
	}
}
