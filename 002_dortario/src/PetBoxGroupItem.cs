/*
 * Builds one UIPetBoxItem per child of the BoxGroup container and gives each the chest id at the
 * same index in the configured chest list. OnAwake runs Init before RefreshUI because RefreshUI
 * reads both boxIdGroup and boxGroup. OnDestroy destroys every item Init created.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class PetBoxGroupItem : UIElement
{
    [UIViewBinding]
    private uiPetBoxGroupItem ui;
    
    private int[] boxIdGroup;
    private List<UIPetBoxItem> boxGroup = new List<UIPetBoxItem>();

    protected override async ETTask OnAwake()
    {
        Init();
        RefreshUI();
    }
    protected override void OnDestroy()
    {
        for (int i = 0; i < boxGroup.Count; i++)
        {
            boxGroup[i].Destroy();
        }
    }
    
    /// <summary>
    /// 初始化组装
    /// </summary>
    private void Init()
    {
        boxIdGroup = PetCfgHelper.GetAllDrawPetChestId();
        // The number of slots comes from the prefab's children, not from the number of chest ids.
        for (int i = 0; i < ui.BoxGroup.childCount; i++)
        {
            Transform goIndexTrans = ui.BoxGroup.GetChild(i);
            UIPetBoxItem uiPetBoxItem = new UIPetBoxItem();
            uiPetBoxItem.Awake(goIndexTrans.gameObject).Coroutine();
            boxGroup.Add(uiPetBoxItem);
        }
    }

    /// <summary>
    /// 刷新数据和状态
    /// </summary>
    public void RefreshUI()
    {
        // Ids and slots are paired by index, so BoxGroup needs at least as many children as there
        // are chest ids.
        for (int i = 0; i < boxIdGroup.Length; i++)
        {
            boxGroup[i].RefreshUI(boxIdGroup[i]);
        }
    }

    public void RefreshPropCountState()
    {
        for (int i = 0; i < boxIdGroup.Length; i++)
        {
            boxGroup[i].RefreshPropCountColor();
        }
    }
}
