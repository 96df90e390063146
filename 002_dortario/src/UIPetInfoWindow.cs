/*
 * Shows a pet's current quality badge and a recycled scrolling list with one row per quality
 * level, each row describing that quality for this pet. Init, run from OnAwake, builds the quality
 * list and hooks the circular scroll view to OnUpdateQualityInfo. RefreshUI then loads the pet and
 * asks the view for one row per quality. A row wrapper is created the first time a cell is shown
 * and is reused whenever that cell is recycled.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;


[UIWindowConfigBinding((int)UIWindowEnum.UIPetInfoWindow)]
public class UIPetInfoWindow : UIWindow
{
    #region 生命周期

    [UIViewBinding]
    private uiUIPetInfoWindow ui;

    private int petOnlyId;
    private Pet petInfo;

    /// <summary>
    /// Every EquipQuality except None and the values above Exotic2, in enum value order.
    /// </summary>
    private List<EquipQuality> qualitys = new List<EquipQuality>();


    private UIQualityItem qualityItem;

    private Dictionary<UnityEngine.GameObject, UIPetQualityInfoCircularItem> qualityInfoItems = new Dictionary<UnityEngine.GameObject, UIPetQualityInfoCircularItem>();
    private CircularScrollView.UICircularScrollView circularScrollView;
    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(() =>
        {
            ToCloseWindow();
        });

        Init();
    }

    protected override void OnDestroy()
    {
        qualityItem.Destroy();

        //销毁需要使用ToList方式避免报错
        var uiQualityInfoItems = qualityInfoItems.ToList();
        for(var i = 0; i < uiQualityInfoItems.Count; i++)
        {
            uiQualityInfoItems[i].Value.Destroy();
        }
    }

    #endregion

    private void Init()
    {
        foreach (EquipQuality quality in Enum.GetValues(typeof(EquipQuality)))
        {
            if (quality != EquipQuality.None && quality <= EquipQuality.Exotic2)
            {
                qualitys.Add(quality);
            }
        }

        qualityItem = new UIQualityItem();
        qualityItem.Awake(ui.UIQualityItem.gameObject).Coroutine();

        circularScrollView = ui.QulaityInfoGroup.GetComponent<CircularScrollView.UICircularScrollView>();
        circularScrollView.Init(OnUpdateQualityInfo);
    }

    private void OnUpdateQualityInfo(UnityEngine.GameObject cell, int index)
    {
        //获取品质宠物信息
        if (!qualityInfoItems.TryGetValue(cell, out var item))
        {
            //修复二次渲染错误
            cell.transform.SetLocalPositionZ(0.0f);

            // Created once per cell GameObject; later calls for the same cell only refresh it.
            item = new UIPetQualityInfoCircularItem();
            item.Awake(cell).Coroutine();
            qualityInfoItems.Add(cell, item);
        }

        // The scroll view's index is taken as starting at 1, so index 1 shows qualitys[0]. petInfo
        // must already be set by RefreshUI.
        qualityInfoItems[cell].RefreshUI(petInfo.Id, qualitys[index - 1]);
    }

    public void RefreshUI(int petOnlyId)
    {
        // A non-positive id returns early, leaving the window showing its previous pet.
        if(petOnlyId <= 0)
        {
            return;
        }

        this.petOnlyId = petOnlyId;

        var dataService = GameEntity.DataCtrl.Pet;
        petInfo = dataService.GetPetByUid(petOnlyId);

        qualityItem.InitItem(petInfo.Quality);

        circularScrollView.ShowList(qualitys.Count, true);
    }
}
