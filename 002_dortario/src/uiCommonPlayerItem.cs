/*
 * Finds the player item's button, head frame, avatar parts, VIP icon and level text by relative
 * path in Awake and keeps them in public fields, replacing any inspector assignments.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paths follow the prefab; the head image, its circle mask and the spine sit under the avatar
/// background.
/// </summary>
public class uiCommonPlayerItem : MonoBehaviour
{
  public Button Btn;
  public Image img_headFrame;
  public Image img_headBg;
  public Image streamLight;
  public Image img_head_Image;
  public Rect2Circle img_head_Rect2Circle;
  public SkeletonGraphic spine;
  public Image img_vip;
  public MyText txt_level;
  
  private void Awake()
  {
    var trans = this.transform;
    this.Btn = trans.Find("Btn").GetComponent<Button>();
    this.img_headFrame = trans.Find("Btn/img_headFrame").GetComponent<Image>();
    this.img_headBg = trans.Find("Btn/img_headBg").GetComponent<Image>();
    this.streamLight = trans.Find("Btn/img_headBg/streamLight").GetComponent<Image>();
    // img_head carries both an Image and a Rect2Circle, so it is found twice and each field takes
    // one component; a missing path makes GetComponent throw.
    this.img_head_Image = trans.Find("Btn/img_headBg/img_head").GetComponent<Image>();
    this.img_head_Rect2Circle = trans.Find("Btn/img_headBg/img_head").GetComponent<Rect2Circle>();
    this.spine = trans.Find("Btn/img_headBg/spine").GetComponent<SkeletonGraphic>();
    this.img_vip = trans.Find("Btn/img_vip").GetComponent<Image>();
    this.txt_level = trans.Find("Btn/txt_level").GetComponent<MyText>();
  }
}
