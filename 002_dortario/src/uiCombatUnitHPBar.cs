/*
 * Binds the two health sliders and their fill images, each under its own #FillArea child, for
 * CombatUnitHPBar.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiCombatUnitHPBar : MonoBehaviour
{
  public Slider Slider;
  public Image Fill;
  public Slider Slider2;
  public Image Fill2;

  private void Awake()
  {
    var trans = this.transform;
    this.Slider = trans.Find("Slider").GetComponent<Slider>();
    this.Fill = trans.Find("Slider/#FillArea/Fill").GetComponent<Image>();
    this.Slider2 = trans.Find("Slider2").GetComponent<Slider>();
    this.Fill2 = trans.Find("Slider2/#FillArea/Fill2").GetComponent<Image>();
  }
}
