/*
 * Turns a device's production into a superhero adventurer that appears on a belt. OnShow reads the
 * device's 1-based index from config and uses it to pick the hero type, spawn position, creation
 * interval and belt skin, so Start must already have cached the Device and its AutonomyModule.
 * Play shows a fill bar (except for index 5) and runs the machine's start animation for the given
 * duration. It then stops early if the terrain changed or the object is gone. PreGenerateProduct
 * either creates a hero at once or schedules one after the interval. Creation plays the belt's
 * change animation, whose change event spawns and configures the hero and consumes the module's
 * current product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Game;
using ET;
using UnityEngine;


/// <summary>
/// 装备主题机
/// </summary>
public class SuperheroEquipMachine : DongHuaableBase
{
    [SerializeField] private Transform m_tranChangeSkinPos;//换皮肤出生点

    [SerializeField] private Spine.Unity.SkeletonAnimation m_spineMachine;
    [SerializeField] private Spine.Unity.SkeletonAnimation m_spineBelt;

    private bool m_isFirstCreate = true;//是否是第一次生成
    private SuperHeroAdventurer m_curSuperHero;//当前英雄
    private Vector3 m_createAdventurerPos;//生成冒险者的位置
    /// <summary>
    /// Keys are device indices 1 to 6; any other index makes the lookup in OnShow throw.
    /// </summary>
    Dictionary<int,AdventurerType> m_adventurerDic = new Dictionary<int,AdventurerType>()
    {
        { 1 , AdventurerType.CaptainAmerica },
        { 2 , AdventurerType.Hawkeye },
        { 3 , AdventurerType.IronMan },
        { 4 , AdventurerType.Loki },
        { 5 , AdventurerType.Hulk },
        { 6 , AdventurerType.Thor }
    };
    private Device m_device;
    private AutonomyModule m_autonomyModule;
    private int m_deviceIndex;//设备索引
    private AdventurerType m_adventurerType;//生成英雄的类型
    private bool m_isCanCreateSuperHero;//能创建英雄
    private float m_createSuperHeroInterval;//生成英雄的的cd

    private void Start()
    {
        m_device = GetComponent<Device>();
        m_autonomyModule = m_device.GetModule<AutonomyModule>();
    }

    public override void OnShow()
    {
        base.OnShow();
        m_deviceIndex = DeviceCfgHelper.GetDeviceCfg(m_device.Id).DeviceIndex;
        m_adventurerType = m_adventurerDic[m_deviceIndex];
        
        //获取对冒险者的生成点
        List<Vector3> allPos =
            GameEntity.Terrain.Positions.Map[Level.PositionsType.AdventurerSpawnPosition].Select(item => item.Item2)
                .ToList();
        // The index is 1-based, so device 3 reads allPos[2] and, below, the third interval and the
        // third Act8RoleScale entry.
        m_createAdventurerPos =allPos[m_deviceIndex - 1];
        
        m_createSuperHeroInterval = NormalCfgHelper.Data.Act8CreateRoleInterval[m_deviceIndex - 1];//获取英雄生成cd
        
        // For example, index 3 selects skin "skin3".
        m_spineBelt.Skeleton.SetSkin($"skin{m_deviceIndex}");
        //设置背景动画
        m_spineBelt.Play("roleidle");
        m_spineMachine.Play("idle");
    }
    
    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    { 
        int curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        ProductFill productFill = null;
        // Device index 5 gets no fill bar, so productFill stays null and m_Product is never
        // activated.
        if (m_deviceIndex != 5)
        {
            productFill = await GameEntity.GameObjectPool.Show<ProductFill>("Assets/ResBundles/Prefabs/Device/ProductFillItem.prefab");
            productFill.OnShow(m_device.Id,m_device.IconPath, duration ,m_StartPos, m_spineMachine.transform);
            //桌子动画(start)
        }
        m_spineMachine.Play("start");
        await new WaitForSeconds(duration);
        //桌子动画(idle)
        if (CheckTerrainChange())
        {
            return ;
        }
        else
        {
            if(productFill!=null)
                m_Product.SetActive(true);
            m_spineMachine.Play("idle");
        }

        // Compares against curTerrainId captured before the wait; on a terrain change or a
        // destroyed object it returns the fill bar to the pool and clears.
        bool CheckTerrainChange()
        {
            bool isChange = curTerrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null;
            if (isChange)
            {
                if (productFill != null)
                    GameEntity.GameObjectPool.Release(productFill);
                Clear();
            }
            return isChange;
        }
    }

    /// <summary>
    /// 预生成产品
    /// </summary>
    /// <param name="autonomyModule"></param>
    /// <returns></returns>
    public override async ETTask PreGenerateProduct(AutonomyModule autonomyModule)
    {
        await base.PreGenerateProduct(autonomyModule);
        // Creates at once on the first call, when processing takes longer than the interval, or
        // when automation is off. Otherwise one creation is queued, e.g. 5 seconds out for
        // interval 5 and duration 3 under automation, and the flag blocks further queueing until
        // changeSuperHero finishes.
        if (m_device.ProcessingDuration > m_createSuperHeroInterval || !m_autonomyModule.IsActiveAutomatic || m_isFirstCreate)
        {
            m_isFirstCreate = false;
            createSuperHero();
        }
        else if(m_isCanCreateSuperHero)
        {
            m_isCanCreateSuperHero = false;
            GameEntity.TimerCtrl.Delay(m_createSuperHeroInterval,() =>
             {
                 createSuperHero();
             });
        }
            
    }

    private void createSuperHero()
    {
        if (m_curSuperHero == null)
        {
            if(m_spineBelt==null)
                return ;
            // Non-looping; the hero spawns at the animation's change event, and the belt returns
            // to roleidle when the animation completes.
            var track = m_spineBelt.Play("change",isLoop:false);
            track.OnEvent("change",() =>
            {
                changeSuperHero().Coroutine();
            }).OnComplete(_ =>
            {
                m_spineBelt.Play("roleidle");    
            });
        }
    }

    private async ETTask changeSuperHero()
    {
        m_curSuperHero = await GameEntity.Terrain.CreateSuperHeroAdventurer(m_tranChangeSkinPos.position);
        
        m_curSuperHero.SetScale(1);
        m_curSuperHero.Order = (m_device.Id,0,0,1);
        // Even indices pass true, e.g. index 2 flips and index 3 does not.
        m_curSuperHero.SetSuperHeroDir(m_deviceIndex%2==0);//奇数不翻转，偶数翻转
        m_curSuperHero.SetScale(NormalCfgHelper.Data.Act8RoleScale[m_deviceIndex - 1]);//设置缩放
        m_curSuperHero.SetPrice(m_autonomyModule.Price);//设置价格
        // The spawned hero stands in for the pending product, which goes back to the pool.
        GameEntity.GameObjectPool.Release(m_autonomyModule.CurrentProduct);
        m_autonomyModule.CurrentProduct=null;
        
        m_curSuperHero.UpdateOrder();
        m_curSuperHero.SetType(m_adventurerType);
        m_curSuperHero = null;
        
        // Re-arms the delayed creation path in PreGenerateProduct.
        m_isCanCreateSuperHero = true;
    }
}
