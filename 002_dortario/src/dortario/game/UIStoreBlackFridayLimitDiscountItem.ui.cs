/*
 * Finds the award list, buy button, price text and sold-out button by fixed paths in Awake; a
 * missing node makes Find return null and the chained GetComponent throw.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIStoreBlackFridayLimitDiscountItem : MonoBehaviour
    {
        public RectTransform awardList;
        public ButtonPress buyBtn;
        public MyText Price;
        public ButtonPress SoldOut;

        private void Awake()
        {
            awardList = transform.Find("awardList").GetComponent<RectTransform>();
            buyBtn = transform.Find("buyBtn").GetComponent<ButtonPress>();
            Price = transform.Find("buyBtn/Price").GetComponent<MyText>();
            SoldOut = transform.Find("SoldOut").GetComponent<ButtonPress>();
        }
    }
}
