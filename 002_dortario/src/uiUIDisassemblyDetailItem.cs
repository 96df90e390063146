/*
 * Binds one disassembly detail row's children in Awake from paths under 'Background', each of
 * which must exist. Each count label is a child of its icon node.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDisassemblyDetailItem:MonoBehaviour
{
 public Image Background;
public MyText QualityName;
public Image PointIcon;
public MyText PointCount;
public Image StoneIcon;
public MyText DivineStoneCount;
 void Awake(){
 this.Background = ( transform.Find("Background") ).GetComponent<Image>();
this.QualityName = ( transform.Find("Background/QualityName") ).GetComponent<MyText>();
this.PointIcon = ( transform.Find("Background/PointIcon") ).GetComponent<Image>();
this.PointCount = ( transform.Find("Background/PointIcon/PointCount") ).GetComponent<MyText>();
this.StoneIcon = ( transform.Find("Background/StoneIcon") ).GetComponent<Image>();
this.DivineStoneCount = ( transform.Find("Background/StoneIcon/DivineStoneCount") ).GetComponent<MyText>();
 }
}
