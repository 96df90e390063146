/*
 * Resolves the pass prop item's widgets by child path in Awake for UIBirthdayOnePassItemProp to
 * use. Everything except the line sits under PropButton. WeaponIcon is nested in WeaponBackground,
 * so hiding the background hides the icon too.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Dortario.Game;
using UnityEngine.Events;
using Spine.Unity;

public class uiUIBirthdayOnePassItemProp : UnityEngine.MonoBehaviour
{
   public ButtonPress PropButton;
   public SkeletonGraphic PropSpine;
   public UnityEngine.UI.Image WeaponBackground;
   public UnityEngine.UI.Image WeaponIcon;
   public UnityEngine.UI.Image PropIcon;
   public MyText PropCount;
   public UnityEngine.UI.Image RedDot;
   public UnityEngine.UI.Image LockIcon;
   public UnityEngine.UI.Image PropMask;
   public UnityEngine.UI.Image Line_Image;
   /// <summary>
   /// The line's image and its layout element are two components on the same Line child.
   /// </summary>
   public LayoutElement Line_LayoutElement;

   private void Awake()
   {
      PropButton = transform.Find("PropButton").GetComponent<ButtonPress>();
      // A missing path makes transform.Find return null, and the GetComponent call then throws.
      PropSpine = transform.Find("PropButton/PropSpine").GetComponent<SkeletonGraphic>();
      WeaponBackground = transform.Find("PropButton/WeaponBackground").GetComponent<UnityEngine.UI.Image>();
      WeaponIcon = transform.Find("PropButton/WeaponBackground/WeaponIcon").GetComponent<UnityEngine.UI.Image>();
      PropIcon = transform.Find("PropButton/PropIcon").GetComponent<UnityEngine.UI.Image>();
      PropCount = transform.Find("PropButton/PropCount").GetComponent<MyText>();
      RedDot = transform.Find("PropButton/RedDot").GetComponent<UnityEngine.UI.Image>();
      LockIcon = transform.Find("PropButton/LockIcon").GetComponent<UnityEngine.UI.Image>();
      PropMask = transform.Find("PropButton/PropMask").GetComponent<UnityEngine.UI.Image>();
      Line_Image = transform.Find("Line").GetComponent<UnityEngine.UI.Image>();
      Line_LayoutElement = transform.Find("Line").GetComponent<LayoutElement>();
   }
}
