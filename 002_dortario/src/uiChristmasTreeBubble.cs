/*
 * Binds the tree bubble's parts by child path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiChristmasTreeBubble : MonoBehaviour
{
  public RectTransform tranBubble;
  public ButtonPress btnBubble;
  public Image imgProgress;
  public Image icon;
  public Image imgLockBg;
  
  private void Awake()
  {
    var trans = this.transform;
    this.tranBubble = trans.Find("tranBubble").GetComponent<RectTransform>();
    this.btnBubble = trans.Find("tranBubble/btnBubble").GetComponent<ButtonPress>();
    this.imgProgress = trans.Find("tranBubble/btnBubble/imgProgress").GetComponent<Image>();
    this.icon = trans.Find("tranBubble/btnBubble/icon").GetComponent<Image>();
    // The lock background sits outside tranBubble, so it stays visible while the bubble is hidden.
    this.imgLockBg = trans.Find("imgLockBg").GetComponent<Image>();
  }
}
