/*
 * Looks up the pass progress item's three bar images, level background and level text by child
 * path in Awake, so the prefab must keep these names. The level text sits under the level
 * background.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;

public class uiUIBirthdayOnePassItemProgress : UnityEngine.MonoBehaviour
{
   public UnityEngine.UI.Image UpBar;
   public UnityEngine.UI.Image MidBar;
   public UnityEngine.UI.Image DownBar;
   public UnityEngine.UI.Image LevelBackground;
   public MyText Level;

   private void Awake()
   {
      UpBar = transform.Find("UpBar").GetComponent<UnityEngine.UI.Image>();
      MidBar = transform.Find("MidBar").GetComponent<UnityEngine.UI.Image>();
      DownBar = transform.Find("DownBar").GetComponent<UnityEngine.UI.Image>();
      LevelBackground = transform.Find("LevelBackground").GetComponent<UnityEngine.UI.Image>();
      Level = transform.Find("LevelBackground/Level").GetComponent<MyText>();
   }
}
