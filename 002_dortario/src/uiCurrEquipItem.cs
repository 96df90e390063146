/*
 * View binding for the worn-equipment panel: Unity's Awake finds each child by a fixed path and
 * caches its component in a public field.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using DG.Tweening;
using Google.Protobuf.Collections;

public class uiCurrEquipItem : MonoBehaviour
{
  public MyText Name;
  public Image QualityBox;
  public Image Icon;
  public HorizontalLayoutGroup Stars;
  public Image Star;
  public MyText Level;
  public ScrollRect AttrList_ScrollRect;
  public Mask AttrList_Mask;
  /// <summary>
  /// transform.Find returns null for a missing path, so a renamed child makes the GetComponent call
  /// throw here.
  /// </summary>
  private void Awake()
  {
    this.Name = transform.Find("#Center/#EquipInfo/Name").GetComponent<MyText>();
    this.QualityBox = transform.Find("#Center/#EquipInfo/QualityBox").GetComponent<Image>();
    this.Icon = transform.Find("#Center/#EquipInfo/QualityBox/Icon").GetComponent<Image>();
    this.Stars = transform.Find("#Center/#EquipInfo/QualityBox/Stars").GetComponent<HorizontalLayoutGroup>();
    this.Star = transform.Find("#Center/#EquipInfo/QualityBox/Stars/Star").GetComponent<Image>();
    this.Level = transform.Find("#Center/#EquipInfo/QualityBox/Level").GetComponent<MyText>();
    this.AttrList_ScrollRect = transform.Find("#Center/#AttrInfo/AttrList").GetComponent<ScrollRect>();
    // The Mask and the ScrollRect both come from the same AttrList object.
    this.AttrList_Mask = transform.Find("#Center/#AttrInfo/AttrList").GetComponent<Mask>();
  }
}
