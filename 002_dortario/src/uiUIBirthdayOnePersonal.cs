/*
 * Binds the personal panel's widgets by child path in Awake. LevelText, the commit fly target, and
 * PropCount, the token count text, both sit under PropBackground.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;

public class uiUIBirthdayOnePersonal : UnityEngine.MonoBehaviour
{
   public Slider Slider;
   public HorizontalScrollView ScrollView;
   public ButtonPress DecorateButton;
   public UnityEngine.UI.Image PropBackground;
   public MyText LevelText;
   public MyText PropCount;
   public UnityEngine.UI.Image CommitTips;

   private void Awake()
   {
      Slider = transform.Find("Slider").GetComponent<Slider>();
      ScrollView = transform.Find("ScrollView").GetComponent<HorizontalScrollView>();
      // DecorateButton is the button the panel uses to commit tokens.
      DecorateButton = transform.Find("DecorateButton").GetComponent<ButtonPress>();
      PropBackground = transform.Find("PropBackground").GetComponent<UnityEngine.UI.Image>();
      LevelText = transform.Find("PropBackground/LevelText").GetComponent<MyText>();
      PropCount = transform.Find("PropBackground/PropCount").GetComponent<MyText>();
      CommitTips = transform.Find("CommitTips").GetComponent<UnityEngine.UI.Image>();
   }
}
