/*
 * View binding for a slot button: Awake caches the button and the background and icon images under
 * Btn, plus the dress spine graphic that UIEquipSlotItem plays and hides.
 */
using System;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Spine.Unity;

public class uiUIEquipSlotItem : MonoBehaviour
{
  public ButtonPress Btn;
  public Image imgBg;
  public Image imgEquip;
  public SkeletonGraphic spineDress;
  private void Awake()
  {
    this.Btn = transform.Find("Btn").GetComponent<ButtonPress>();
    this.imgBg = transform.Find("Btn/imgBg").GetComponent<Image>();
    this.imgEquip = transform.Find("Btn/imgEquip").GetComponent<Image>();
    this.spineDress = transform.Find("spineDress").GetComponent<SkeletonGraphic>();
  }
}
