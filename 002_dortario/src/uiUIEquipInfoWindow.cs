/*
 * View binding for the equipment info window: Awake caches the root layout, the placeholder and
 * the two item GameObjects under ViewRoot, which UIEquipInfoWindow hands to its item elements.
 */
using System;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using DG.Tweening;
using Google.Protobuf.Collections;

public class uiUIEquipInfoWindow : MonoBehaviour
{
  public VerticalLayoutGroup ViewRoot;
  public RectTransform Placeholder;
  public GameObject uiCurrEquipItem;
  public GameObject uiDropEquipItem;
  private void Awake()
  {
    this.ViewRoot = transform.Find("ViewRoot").GetComponent<VerticalLayoutGroup>();
    this.Placeholder = transform.Find("ViewRoot/Placeholder").GetComponent<RectTransform>();
    this.uiCurrEquipItem = transform.Find("ViewRoot/ui#CurrEquipItem").gameObject;
    this.uiDropEquipItem = transform.Find("ViewRoot/ui#DropEquipItem").gameObject;
  }
}
