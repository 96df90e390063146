/*
 * View holder for the ticket purchase window. When Unity calls Awake, it caches the buttons, texts
 * and icons by fixed child path. The price icon, the price text and the sold-out text all sit
 * under PurchaseButton, so the window swaps between them inside a single button.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIBugArenaTicketWindow : MonoBehaviour
    {
        public ButtonPress CloseButton;
        public Image ContentIcon;
        public ButtonPress MinusButton;
        public MyText NumberText;
        public ButtonPress AddButton;
        public ButtonPress PurchaseButton;
        public Image PayingIcon;
        public MyText PayingCount;
        public MyText SelloutTxt;
        public MyText AvailableCountText;
        /// <summary>
        /// Kept as a GameObject rather than a component, and UIBugArenaTicketWindow passes it
        /// directly to the embedded item's Awake.
        /// </summary>
        public GameObject uiUIBugArenaTicketItem;
        private void Awake()
        {
            CloseButton = transform.Find("#BodyArea/CloseButton").GetComponent<ButtonPress>();
            ContentIcon = transform.Find("#BodyArea/ContentIcon").GetComponent<Image>();
            MinusButton = transform.Find("#BodyArea/#CountArea/MinusButton#").GetComponent<ButtonPress>();
            NumberText = transform.Find("#BodyArea/#CountArea/NumberText").GetComponent<MyText>();
            AddButton = transform.Find("#BodyArea/#CountArea/AddButton#").GetComponent<ButtonPress>();
            PurchaseButton = transform.Find("#BodyArea/PurchaseButton").GetComponent<ButtonPress>();
            PayingIcon = transform.Find("#BodyArea/PurchaseButton/PayingIcon").GetComponent<Image>();
            PayingCount = transform.Find("#BodyArea/PurchaseButton/PayingCount").GetComponent<MyText>();
            SelloutTxt = transform.Find("#BodyArea/PurchaseButton/SelloutTxt").GetComponent<MyText>();
            AvailableCountText = transform.Find("#BodyArea/AvailableCountText").GetComponent<MyText>();
            // This child is named "ui#UIBugArenaTicketItem", unlike the other lookups here, and
            // the lookup must match that name exactly.
            uiUIBugArenaTicketItem = transform.Find("ui#UIBugArenaTicketItem").gameObject;
        }
    }
}
