/*
 * Looks up the parts of one wishing rank row in Awake: the score, the character and conveyor Spine
 * graphics, the product area with its start and end markers, the rank badge, the self marker, the
 * avatar slot and the player name.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotMachineWishingRankItem : MonoBehaviour
{

public MyText Score;
public Spine.Unity.SkeletonGraphic CharacterSpine;
public Spine.Unity.SkeletonGraphic ConveyorSpine;
public RectTransform ProductArea;
public RectTransform StartPosition;
public RectTransform EndPosition;
public Image RankBackground;
public MyText RankText;
public Image IsSelfTip;
public RectTransform PlayerAvatar;
public MyText PlayerName;

void Awake()
{
    this.Score = this.transform.Find("#Boiler/Score").GetComponent<MyText>();
    this.CharacterSpine = this.transform.Find("CharacterSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
    this.ConveyorSpine = this.transform.Find("ConveyorSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
    this.ProductArea = this.transform.Find("ProductArea").GetComponent<RectTransform>();
    // The rank item code places each pot at StartPosition and slides it horizontally to
    // EndPosition's x, so these two markers set the path along the conveyor.
    this.StartPosition = this.transform.Find("ProductArea/StartPosition").GetComponent<RectTransform>();
    this.EndPosition = this.transform.Find("ProductArea/EndPosition").GetComponent<RectTransform>();
    this.RankBackground = this.transform.Find("RankBackground").GetComponent<Image>();
    this.RankText = this.transform.Find("RankBackground/RankText").GetComponent<MyText>();
    this.IsSelfTip = this.transform.Find("#LeftBackground/IsSelfTip").GetComponent<Image>();
    this.PlayerAvatar = this.transform.Find("#LeftBackground/PlayerAvatar#").GetComponent<RectTransform>();
    this.PlayerName = this.transform.Find("#LeftBackground/PlayerName").GetComponent<MyText>();
}
}
