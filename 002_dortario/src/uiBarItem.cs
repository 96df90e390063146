/*
 * Binds the bar's Target, which BarItem repositions, and the Progress image that it fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiBarItem : MonoBehaviour
{
  public RectTransform Target;
  public Image Progress;
  
  private void Awake()
  {
    var trans = this.transform;
    this.Target = trans.Find("Target").GetComponent<RectTransform>();
    this.Progress = trans.Find("Target/Progress").GetComponent<Image>();
  }
}
