/*
 * Looks up the chest group's title text and grid container by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIStoreChestGroupItem:MonoBehaviour
{
    public MyText Title;
    public GridLayoutGroup ChestGroup;

    private void Awake() {
    this.Title = this.transform.Find("#/Title").GetComponent<MyText>();
    this.ChestGroup = this.transform.Find("ChestGroup").GetComponent<GridLayoutGroup>();
  }
}
