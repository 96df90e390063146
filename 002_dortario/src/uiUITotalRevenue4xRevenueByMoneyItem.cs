/*
 * Binds the quadruple-revenue row's view in Awake by child path. It takes the Image and
 * PurchaseButton from the same BuyBtn object, the price text inside it, and the bought button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUITotalRevenue4xRevenueByMoneyItem : MonoBehaviour
{
    public Image BuyBtn_Image;
    public PurchaseButton BuyBtn_PurchaseButton;
    public MyText Price;
    public ButtonPress BoughtBtn;
    private void Awake() 
    {
        // Both components are read from the BuyBtn child, so that one object must carry both.
        BuyBtn_Image = this.transform.Find("BuyBtn").GetComponent<Image>(); 
        BuyBtn_PurchaseButton = this.transform.Find("BuyBtn").GetComponent<PurchaseButton>(); 
        Price = this.transform.Find("BuyBtn/Price").GetComponent<MyText>(); 
        BoughtBtn = this.transform.Find("BoughtBtn").GetComponent<ButtonPress>(); 
    }
}
