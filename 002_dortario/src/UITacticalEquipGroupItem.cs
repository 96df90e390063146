/*
 * Fills a circular scroll view with every configured tactical. OnAwake sets up the view once, with
 * OnUpdataEquipSlot as its cell callback. RefreshUI reloads the tactical id array and asks the
 * view to show that many cells. The callback wraps each cell GameObject in a
 * UITacticalEquipCircularItem cached in equipDic, then refreshes it with the id for its position
 * and the bottom selection.
 */
using Dortario.Framework;
using ET;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UITacticalEquipGroupItem : UIElement
{
    /// <summary>
    /// UI绑定组件预制体
    /// </summary>
    [UIViewBinding]
    private uiUITacticalEquipGroupItem ui = null;

    private Dictionary<GameObject, UITacticalEquipCircularItem> equipDic = new Dictionary<GameObject, UITacticalEquipCircularItem>(); //用于表现数据对象，不同于datacontainer中的数据对象

    private CircularScrollView.UICircularScrollView circularScrollView = null; //圆环UI ScrollView

    private int[] allTacticalArray;
    private int newSeletedEquipId = 0;
    private int selfSelectEquipId = 0;
    private GameObject currSelectEquip;

    protected override async ETTask OnAwake()
    {
        Init();
    }

    protected override void OnDestroy()
    {
        // Destroys every cached wrapper, working from a list copy of the dictionary.
        List<KeyValuePair<GameObject, UITacticalEquipCircularItem>> list = equipDic.ToList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Value.Destroy();
        }
    }

    private void Init()
    {
        if (circularScrollView == null)
        {
            circularScrollView = ui.EquipGroup.GetComponent<CircularScrollView.UICircularScrollView>();
            circularScrollView.m_Spacing = new Vector2(-10, 13.3f); //内部充填间距(只需调水平和垂直间距)
            circularScrollView.Init(OnUpdataEquipSlot);
        }
        
    }

    public void RefreshUI(int newSeletedEquipId, int selfSelectEquipId, bool resetListPos = false)
    {
        this.newSeletedEquipId = newSeletedEquipId;
        this.selfSelectEquipId = selfSelectEquipId;

        allTacticalArray = TacticalCfgHelper.GetAllTacticals();
        circularScrollView.ShowList(allTacticalArray.Length, resetListPos);
    }

    private void OnUpdataEquipSlot(GameObject cell, int index)
    {

        if (!equipDic.TryGetValue(cell, out var item))
        {
            // Z is reset only the first time a cell is seen; reused cells keep their wrapper and
            // position.
            cell.transform.SetLocalPositionZ(0);
            item = new UITacticalEquipCircularItem();
            item.Awake(cell, null);
            equipDic.Add(cell, item);
        }
        // The code reads index - 1, so the view's index 1 maps to the first tactical. RefreshUI
        // must have set allTacticalArray before the view calls back.
        equipDic[cell].RefreshUI(allTacticalArray[index - 1], selfSelectEquipId);
    
    }

}
