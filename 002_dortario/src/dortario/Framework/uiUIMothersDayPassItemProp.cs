using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{
    public class uiUIMothersDayPassItemProp : MonoBehaviour
    {
        public ButtonPress PropButton;
        public Spine.Unity.SkeletonGraphic PropSpine;
        public Image WeaponBackground;
        public Image WeaponIcon;
        public Image PropIcon;
        public MyText PropCount;
        public Image RedDot;
        public Image LockIcon;
        public Image PropMask;
        public Image Line_Image;
        public LayoutElement Line_LayoutElement;

        private void Awake()
        {
            PropButton = transform.Find("PropButton").GetComponent<ButtonPress>();
            PropSpine = transform.Find("PropButton/PropSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
            WeaponBackground = transform.Find("PropButton/WeaponBackground").GetComponent<Image>();
            // WeaponIcon sits under WeaponBackground, so hiding the background for non-blueprint
            // rewards hides this icon as well.
            WeaponIcon = transform.Find("PropButton/WeaponBackground/WeaponIcon").GetComponent<Image>();
            PropIcon = transform.Find("PropButton/PropIcon").GetComponent<Image>();
            PropCount = transform.Find("PropButton/PropCount").GetComponent<MyText>();
            RedDot = transform.Find("PropButton/RedDot").GetComponent<Image>();
            LockIcon = transform.Find("PropButton/LockIcon").GetComponent<Image>();
            PropMask = transform.Find("PropButton/PropMask").GetComponent<Image>();
            Line_Image = transform.Find("Line").GetComponent<Image>();
            // Line is looked up twice because two components are taken from the same object.
            Line_LayoutElement = transform.Find("Line").GetComponent<LayoutElement>();
        }
    }
}
