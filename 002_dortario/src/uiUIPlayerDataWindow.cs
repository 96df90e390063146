/*
 * Binds the title, close button, best-attribute container and three attribute group roots under
 * "#Bg" during Awake. The window reads the group children by index and by the child name
 * "AttrInfo".
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIPlayerDataWindow : MonoBehaviour
{

public MyText Title;
public Button CloseBtn;
public HorizontalLayoutGroup BestAttrs_HorizontalLayoutGroup;
public ContentSizeFitter BestAttrs_ContentSizeFitter;
public RectTransform BaseAttrGroup;
public RectTransform BattleAttrGroup;
public RectTransform ResistanceAttrGroup;

private void Awake()
{
Title = transform.Find("#Bg/#TitleBg/Title").GetComponent<MyText>();
CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
BestAttrs_HorizontalLayoutGroup = transform.Find("#Bg/BestAttrs").GetComponent<HorizontalLayoutGroup>();
// The window uses this component's transform as the parent of the best-attribute tags.
BestAttrs_ContentSizeFitter = transform.Find("#Bg/BestAttrs").GetComponent<ContentSizeFitter>();
BaseAttrGroup = transform.Find("#Bg/#BasicAttr/BaseAttrGroup").GetComponent<RectTransform>();
BattleAttrGroup = transform.Find("#Bg/#BattleAttr/BattleAttrGroup").GetComponent<RectTransform>();
ResistanceAttrGroup = transform.Find("#Bg/#ResistanceAttr/ResistanceAttrGroup").GetComponent<RectTransform>();

}

}
