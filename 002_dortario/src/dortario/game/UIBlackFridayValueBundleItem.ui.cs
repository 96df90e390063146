/*
 * Holds references to the bundle card's child widgets, found in Awake by fixed paths below this
 * object. Each Find is chained straight into GetComponent, so a child that has been renamed or
 * moved in the prefab makes Find return null and Awake throw.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIBlackFridayValueBundleItem : MonoBehaviour
    {
        public MyText limit;
        public MyText titleText;
        public RectTransform discount;
        public Image dirBg;
        public MyText ValueRatio;
        public RectTransform awardList;
        public ButtonPress buyBtn;
        public MyText Price;
        public ButtonPress SoldOut;

        private void Awake()
        {
            limit = transform.Find("limit").GetComponent<MyText>();
            titleText = transform.Find("#title/titleText").GetComponent<MyText>();
            // The card logic may later reparent this node; the field still refers to the same
            // object after the move.
            discount = transform.Find("#title/discount").GetComponent<RectTransform>();
            dirBg = transform.Find("#title/discount/dirBg").GetComponent<Image>();
            ValueRatio = transform.Find("#title/discount/ValueRatio").GetComponent<MyText>();
            awardList = transform.Find("awardList").GetComponent<RectTransform>();
            buyBtn = transform.Find("buyBtn").GetComponent<ButtonPress>();
            Price = transform.Find("buyBtn/Price").GetComponent<MyText>();
            SoldOut = transform.Find("SoldOut").GetComponent<ButtonPress>();
        }
    }
}
