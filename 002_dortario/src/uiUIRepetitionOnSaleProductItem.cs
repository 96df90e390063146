/*
 * Holds the on-sale pack card's widgets. Awake looks up each one by a fixed path, and every path
 * except the first sits under the Bg child.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIRepetitionOnSaleProductItem : MonoBehaviour {
 public UnityEngine.UI.Image Bg;
 public MyText Name;
 public UnityEngine.UI.HorizontalLayoutGroup PropGroup;
 public UnityEngine.UI.Image DiscountFrame;
 public MyText DiscountValue;
 public ButtonPress Btn;
 public MyText OriginPrice;
 public MyText Price;
 public ButtonPress SoldOut;
 private void Awake() {
  Bg = transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
  Name = transform.Find("Bg/Name").GetComponent<MyText>();
  // Reward elements are created under this layout group's transform and laid out horizontally by
  // it.
  PropGroup = transform.Find("Bg/PropGroup").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
  DiscountFrame = transform.Find("Bg/DiscountFrame").GetComponent<UnityEngine.UI.Image>();
  DiscountValue = transform.Find("Bg/DiscountFrame/DiscountValue").GetComponent<MyText>();
  Btn = transform.Find("Bg/Btn").GetComponent<ButtonPress>();
  // Both price texts sit under Btn, so hiding Btn for a sold-out pack hides them too.
  OriginPrice = transform.Find("Bg/Btn/OriginPrice").GetComponent<MyText>();
  Price = transform.Find("Bg/Btn/Price").GetComponent<MyText>();
  SoldOut = transform.Find("Bg/SoldOut").GetComponent<ButtonPress>();
 }
}
