/*
 * Fetches the chest card's controls by path in Awake. Everything lives under Btn, and the buy
 * button holds the cost icon and count that UIStoreChestProductItem recolors.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIStoreChestProductItem:MonoBehaviour
{
    public Button Btn;
    public MyText Name;
    public Image ChestIcon;
    public Button TipBtn;
    public Button BuyBtn;
    public Image CostIcon;
    public MyText CostCount;

    private void Awake() {
    this.Btn = this.transform.Find("Btn").GetComponent<Button>();
    this.Name = this.transform.Find("Btn/Name").GetComponent<MyText>();
    this.ChestIcon = this.transform.Find("Btn/#Shadow/ChestIcon").GetComponent<Image>();
    this.TipBtn = this.transform.Find("Btn/TipBtn").GetComponent<Button>();
    this.BuyBtn = this.transform.Find("Btn/BuyBtn").GetComponent<Button>();
    this.CostIcon = this.transform.Find("Btn/BuyBtn/CostIcon").GetComponent<Image>();
    this.CostCount = this.transform.Find("Btn/BuyBtn/CostCount").GetComponent<MyText>();
  }
}
