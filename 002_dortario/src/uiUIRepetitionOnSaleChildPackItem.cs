/*
 * Holds the child pack card's widgets. Awake looks up each one by a fixed child path under this
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIRepetitionOnSaleChildPackItem : MonoBehaviour {
 public ButtonPress DetailBtn;
 public MyText Value;
 public UnityEngine.UI.Image SpecialValueFrame_Image;
 public UnityEngine.UI.HorizontalLayoutGroup SpecialValueFrame_HorizontalLayoutGroup;
 public MyText SpecialValue_MyText;
 public UnityEngine.UI.ContentSizeFitter SpecialValue_ContentSizeFitter;
 public TextSetMaxWidth SpecialValue_TextSetMaxWidth;
 public UnityEngine.UI.Image Icon;
 public MyText Count;
 public ButtonPress Btn;
 public MyText OriginPrice;
 public MyText Price;
 public ButtonPress SoldOut;
 public MyText RemainCount;
 /// <summary>
 /// Each lookup throws if its path is missing, so a changed prefab hierarchy breaks the card in
 /// Awake.
 /// </summary>
 private void Awake() {
  DetailBtn = transform.Find("DetailBtn").GetComponent<ButtonPress>();
  Value = transform.Find("Value").GetComponent<MyText>();
  SpecialValueFrame_Image = transform.Find("SpecialValueFrame").GetComponent<UnityEngine.UI.Image>();
  // SpecialValueFrame and SpecialValue each supply several components, and each one is looked up
  // separately on the same object.
  SpecialValueFrame_HorizontalLayoutGroup = transform.Find("SpecialValueFrame").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
  SpecialValue_MyText = transform.Find("SpecialValueFrame/SpecialValue").GetComponent<MyText>();
  SpecialValue_ContentSizeFitter = transform.Find("SpecialValueFrame/SpecialValue").GetComponent<UnityEngine.UI.ContentSizeFitter>();
  SpecialValue_TextSetMaxWidth = transform.Find("SpecialValueFrame/SpecialValue").GetComponent<TextSetMaxWidth>();
  Icon = transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
  Count = transform.Find("Count").GetComponent<MyText>();
  Btn = transform.Find("Btn").GetComponent<ButtonPress>();
  // Both price texts are children of Btn, so the card hides them whenever it hides Btn for a
  // sold-out pack.
  OriginPrice = transform.Find("Btn/OriginPrice").GetComponent<MyText>();
  Price = transform.Find("Btn/Price").GetComponent<MyText>();
  SoldOut = transform.Find("SoldOut").GetComponent<ButtonPress>();
  RemainCount = transform.Find("RemainCount").GetComponent<MyText>();
 }
}
