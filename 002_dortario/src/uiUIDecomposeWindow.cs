/*
 * Binds the decompose window's prefab children to typed fields, so window code can reach them
 * without lookups. Awake resolves each field by its path under this transform using transform.Find
 * and then GetComponent. Every path must exist, because a missing child makes Find return null and
 * the chained call then throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDecomposeWindow:MonoBehaviour
{
 public LayoutElement TopNode;
public MyText txtTittle_MyText;
public ContentSizeFitter txtTittle_ContentSizeFitter;
public ButtonPress BtnInfo;
public HorizontalLayoutGroup Props;
public Image imgExpProp;
public MyText txtExpPropCount;
public Image imgStoneProp;
public MyText txtStonePropCount;
public ButtonPress BtnProficiencyLv;
public MyText txtProficiencyLv;
public Slider PropProgress;
public MyText UpgradeNeedPropCount;
public Image LvReddot;
public Image Image;
public RectTransform StoneCount;
public MyText txtCount;
public LayoutElement MidNode;
public ButtonPress BtnClose;
 /// <summary>
 /// This node is kept as a GameObject rather than as a component.
 /// </summary>
 public GameObject uiUIDecomposeBagItem; 
 void Awake(){
 this.TopNode = ( transform.Find("TopNode") ).GetComponent<LayoutElement>();
// txtTittle is looked up twice to get both its text and its size fitter, so the two fields point
// at the same node.
this.txtTittle_MyText = ( transform.Find("TopNode/txtTittle") ).GetComponent<MyText>();
this.txtTittle_ContentSizeFitter = ( transform.Find("TopNode/txtTittle") ).GetComponent<ContentSizeFitter>();
this.BtnInfo = ( transform.Find("TopNode/txtTittle/BtnInfo") ).GetComponent<ButtonPress>();
this.Props = ( transform.Find("TopNode/Props") ).GetComponent<HorizontalLayoutGroup>();
this.imgExpProp = ( transform.Find("TopNode/Props/imgExpProp") ).GetComponent<Image>();
this.txtExpPropCount = ( transform.Find("TopNode/Props/imgExpProp/txtExpPropCount") ).GetComponent<MyText>();
this.imgStoneProp = ( transform.Find("TopNode/Props/imgStoneProp") ).GetComponent<Image>();
this.txtStonePropCount = ( transform.Find("TopNode/Props/imgStoneProp/txtStonePropCount") ).GetComponent<MyText>();
this.BtnProficiencyLv = ( transform.Find("TopNode/BtnProficiencyLv") ).GetComponent<ButtonPress>();
this.txtProficiencyLv = ( transform.Find("TopNode/BtnProficiencyLv/txtProficiencyLv") ).GetComponent<MyText>();
this.PropProgress = ( transform.Find("TopNode/BtnProficiencyLv/PropProgress") ).GetComponent<Slider>();
// The count label is a child of the slider, which is a child of BtnProficiencyLv; each of these
// paths is resolved separately from this transform.
this.UpgradeNeedPropCount = ( transform.Find("TopNode/BtnProficiencyLv/PropProgress/UpgradeNeedPropCount") ).GetComponent<MyText>();
this.LvReddot = ( transform.Find("TopNode/BtnProficiencyLv/LvReddot") ).GetComponent<Image>();
this.Image = ( transform.Find("TopNode/BtnProficiencyLv/Image") ).GetComponent<Image>();
this.StoneCount = ( transform.Find("TopNode/StoneCount") ).GetComponent<RectTransform>();
this.txtCount = ( transform.Find("TopNode/StoneCount/txtCount") ).GetComponent<MyText>();
this.MidNode = ( transform.Find("MidNode") ).GetComponent<LayoutElement>();
// The close button is found under '#Bottom', which has no field of its own.
this.BtnClose = ( transform.Find("#Bottom/BtnClose") ).GetComponent<ButtonPress>();
// The bag item node sits under MidNode, whose LayoutElement is bound separately.
this.uiUIDecomposeBagItem = ( transform.Find("MidNode/ui#UIDecomposeBagItem") ).gameObject;
 }
}
