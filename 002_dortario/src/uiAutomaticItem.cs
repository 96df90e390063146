/*
 * Binds the bubble's button and fade group, which sit on the same object, and the Auto icon inside
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiAutomaticItem : MonoBehaviour
{
  public Button Bubble_Button;
  public CanvasGroup Bubble_CanvasGroup;
  public Image Auto;
  
  private void Awake()
  {
    var trans = this.transform;
    this.Bubble_Button = trans.Find("#/Bubble").GetComponent<Button>();
    this.Bubble_CanvasGroup = trans.Find("#/Bubble").GetComponent<CanvasGroup>();
    this.Auto = trans.Find("#/Bubble/Auto").GetComponent<Image>();
  }
}
