/*
 * Binds the award node's widgets by child path in Awake. nodeImg and its level label form the
 * point the panels' sliders track. Everything else sits under normalBg, the claim button: icon,
 * blueprint images, count, red dot, spine, lock button and claimed mask.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;
using Spine.Unity;

public class uiUIBirthdayOneServerSubmitProgressAward : UnityEngine.MonoBehaviour
{
   public UnityEngine.UI.Image nodeImg;
   public MyText lvText;
   public ButtonPress normalBg;
   public UnityEngine.UI.Image awardIcon1;
   public UnityEngine.UI.Image printBg1;
   /// <summary>
   /// printIncon1 is nested in printBg1, so enabling the background also shows the blueprint icon.
   /// </summary>
   public UnityEngine.UI.Image printIncon1;
   public SkeletonGraphic spineAnim;
   public MyText rewardNum1;
   public UnityEngine.UI.Image normalRed;
   public ButtonPress normalLockBtn;
   public UnityEngine.UI.Image item1Mask;

   private void Awake()
   {
      nodeImg = transform.Find("nodeImg").GetComponent<UnityEngine.UI.Image>();
      lvText = transform.Find("nodeImg/lvText").GetComponent<MyText>();
      normalBg = transform.Find("normalBg").GetComponent<ButtonPress>();
      awardIcon1 = transform.Find("normalBg/awardIcon1").GetComponent<UnityEngine.UI.Image>();
      printBg1 = transform.Find("normalBg/printBg1").GetComponent<UnityEngine.UI.Image>();
      printIncon1 = transform.Find("normalBg/printBg1/printIncon1").GetComponent<UnityEngine.UI.Image>();
      spineAnim = transform.Find("normalBg/spineAnim").GetComponent<SkeletonGraphic>();
      rewardNum1 = transform.Find("normalBg/rewardNum1").GetComponent<MyText>();
      normalRed = transform.Find("normalBg/normalRed").GetComponent<UnityEngine.UI.Image>();
      normalLockBtn = transform.Find("normalBg/normalLockBtn").GetComponent<ButtonPress>();
      item1Mask = transform.Find("normalBg/item1Mask").GetComponent<UnityEngine.UI.Image>();
   }
}
