/*
 * View binding for the dropped-equipment panel used by DropEquipItem. On Unity's Awake each child
 * is found by a fixed path and its component cached in a public field, including the power
 * increment text and the discard and dress buttons.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using DG.Tweening;
using Google.Protobuf.Collections;

public class uiDropEquipItem : MonoBehaviour
{
  public MyText TopDesc;
  public MyText Name;
  public Image QualityBox;
  public Image Icon;
  public HorizontalLayoutGroup Stars;
  public Image Star;
  public MyText Level;
  public MyText Increment;
  public ScrollRect AttrList_ScrollRect;
  public Mask AttrList_Mask;
  public HorizontalLayoutGroup ButtonGroup;
  public Button DiscardBtn;
  public Button DressBtn;
  private void Awake()
  {
    // All paths are relative to this object. Find returns null on a missing path, which makes the
    // GetComponent call throw.
    this.TopDesc = transform.Find("#Top/TopDesc").GetComponent<MyText>();
    this.Name = transform.Find("#Center/#EquipInfo/Name").GetComponent<MyText>();
    this.QualityBox = transform.Find("#Center/#EquipInfo/QualityBox").GetComponent<Image>();
    this.Icon = transform.Find("#Center/#EquipInfo/QualityBox/Icon").GetComponent<Image>();
    this.Stars = transform.Find("#Center/#EquipInfo/QualityBox/Stars").GetComponent<HorizontalLayoutGroup>();
    this.Star = transform.Find("#Center/#EquipInfo/QualityBox/Stars/Star").GetComponent<Image>();
    this.Level = transform.Find("#Center/#EquipInfo/QualityBox/Level").GetComponent<MyText>();
    // DropEquipItem also reads a Text2DOutline from this Increment object to colour its outline.
    this.Increment = transform.Find("#Center/#AttrInfo/#IncrementRoot/Increment").GetComponent<MyText>();
    this.AttrList_ScrollRect = transform.Find("#Center/#AttrInfo/AttrList").GetComponent<ScrollRect>();
    this.AttrList_Mask = transform.Find("#Center/#AttrInfo/AttrList").GetComponent<Mask>();
    // ButtonGroup is the layout that DropEquipItem rebuilds after it shows or hides DiscardBtn.
    this.ButtonGroup = transform.Find("ButtonGroup").GetComponent<HorizontalLayoutGroup>();
    this.DiscardBtn = transform.Find("ButtonGroup/DiscardBtn").GetComponent<Button>();
    this.DressBtn = transform.Find("ButtonGroup/DressBtn").GetComponent<Button>();
  }
}
