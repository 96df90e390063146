/*
 * Warehouse slot view: uiWarehouseItem finds the Icon and Capacity children, and WarehouseItem
 * sets the raw material icon from config and a capacity text.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiWarehouseItem : MonoBehaviour
{
    public Image Icon;
    public Text Capacity;
    private void Awake()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
        Capacity = transform.Find("Capacity").GetComponent<Text>();
    }
}

public class WarehouseItem : UIElement
{

    [UIViewBinding]
    private uiWarehouseItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
    
    //显示原料
    public void OnShow(Warehouse warehouse)
    {
        Data_Rawmaterial rawmaterialCfg = GatheringPointCfgHelper.GetRawmaterialCfg(warehouse.RawmaterialId);

        ui.Icon.SetSpritePath(rawmaterialCfg.Icon);
    }
    
    //展示容量
    public void UpdateCapacity((int,int) capacity)
    {
        // Item1 goes before the slash and Item2 after it, e.g. (30, 100) shows "30/100".
        ui.Capacity.text= string.Format("{0}/{1}", capacity.Item1, capacity.Item2);
    }
}
