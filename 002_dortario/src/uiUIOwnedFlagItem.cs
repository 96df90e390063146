/*
 * Holds the flag tile's child components, found by path under the Btn node in Awake, including the
 * Spine SkeletonGraphic that plays the unlock animation. A missing path makes the GetComponent
 * call throw on null.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIOwnedFlagItem : MonoBehaviour
{
    public ButtonPress Btn;
	public Image imgFlag;
	public RectTransform SelectNode;
	public RectTransform UsingNode;
	public RectTransform LockNode;
	public Image imgLock;
	public SkeletonGraphic UnlockAnim;
	public Image imgRedDot;

    /// <summary> 自动查找所有孩子节点 </summary>
    private void Awake()
    {
        Btn = transform.Find(@"Btn").GetComponent<ButtonPress>();
		imgFlag = transform.Find(@"Btn/imgFlag").GetComponent<Image>();
		SelectNode = transform.Find(@"Btn/SelectNode").GetComponent<RectTransform>();
		UsingNode = transform.Find(@"Btn/UsingNode").GetComponent<RectTransform>();
		LockNode = transform.Find(@"Btn/LockNode").GetComponent<RectTransform>();
		imgLock = transform.Find(@"Btn/LockNode/imgLock").GetComponent<Image>();
		// The unlock animation sits inside LockNode, next to the lock icon.
		UnlockAnim = transform.Find(@"Btn/LockNode/UnlockAnim").GetComponent<SkeletonGraphic>();
		imgRedDot = transform.Find(@"Btn/imgRedDot").GetComponent<Image>();
	}
}
