/*
 * Binds the global panel's child widgets by path in Awake. Each path must exist in the prefab,
 * since GetComponent on a missing child throws. LevelText is nested under the global prop count's
 * title.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;

public class uiUIBirthdayOneGlobal : UnityEngine.MonoBehaviour
{
   public Slider Slider;
   public HorizontalScrollView ScrollView;
   public UnityEngine.UI.Image GlobalPropBGImage;
   public MyText GlobalPropCount;
   public MyText LevelText;

   private void Awake()
   {
      Slider = transform.Find("Slider").GetComponent<Slider>();
      ScrollView = transform.Find("ScrollView").GetComponent<HorizontalScrollView>();
      GlobalPropBGImage = transform.Find("GlobalPropBGImage").GetComponent<UnityEngine.UI.Image>();
      GlobalPropCount = transform.Find("GlobalPropCount").GetComponent<MyText>();
      LevelText = transform.Find("GlobalPropCount/title/LevelText").GetComponent<MyText>();
   }
}
