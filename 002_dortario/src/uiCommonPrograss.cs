/*
 * Binds the progress object's Image and Prograss and the label's MyText and ContentSizeFitter,
 * each pair taken from one child, for CommonPrograss.
 */
using Coffee.UIExtensions;
using UnityEngine;
using UnityEngine.UI;

public class uiCommonPrograss : MonoBehaviour
{
  public Image prograss_Image;
  public Prograss prograss_Prograss;
  public MyText textPrograss_MyText;
  public ContentSizeFitter textPrograss_ContentSizeFitter;
  
  private void Awake()
  {
    var trans = this.transform;
    this.prograss_Image = trans.Find("prograss").GetComponent<Image>();
    this.prograss_Prograss = trans.Find("prograss").GetComponent<Prograss>();
    this.textPrograss_MyText = trans.Find("textPrograss").GetComponent<MyText>();
    this.textPrograss_ContentSizeFitter = trans.Find("textPrograss").GetComponent<ContentSizeFitter>();
  }
}
