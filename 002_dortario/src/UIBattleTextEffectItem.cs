/*
 * Shows floating battle text over the battle scene. An event handler receives an effect kind, a
 * world position and optionally a number. It starts a fire-and-forget task that takes a pooled
 * text object, places it at the matching UI position, plays its animation and returns it to the
 * pool two seconds later. Both show methods share these steps, and the numeric one also writes a
 * signed value.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;

public class UIBattleTextEffectItem : UIElement
{
    [UIViewBinding] private uiUIBattleTextEffectItem ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 显示飘字效果（不带数值）
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="pos"></param>
    public void ShowEffect(BattleTextEffectEnum effect, Vector3 pos)
    {
        // The work runs in a lambda started with Coroutine(), so the caller does not wait for the
        // pooled load or for the two-second display.
        Func<ETTask> action = async () =>
        {
            string abPath = BattleCfgHelper.GetTextEffectPrefabPathByEnum(effect);
            // Recorded before the await so the check below can tell whether the terrain changed
            // while the prefab was loading.
            int recordTerrainId = GameEntity.Terrain.CurrentTerrainId;
            BattleTextEffect temp = await GameEntity.GameObjectPool.Show<BattleTextEffect>(abPath, transform);
            //如果携程回来和加载出来的不在同一个地图关卡（不是同一个战斗），就销毁
            if (recordTerrainId != GameEntity.Terrain.CurrentTerrainId)
            {
                GameEntity.GameObjectPool.Release(temp);
                return;
            }
            temp.transform.SetParent(transform);
            Camera cam = GameEntity.Battle.GetBattleCamera();
            // The world position is projected through the battle camera into the UI camera's world
            // space, so the text appears over the target instead of at raw world coordinates.
            Vector3 initPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(cam, pos);
            temp.ShowAnim(initPos);
            // Every shown text stays for a fixed 2 seconds before going back to the pool, whatever
            // the length of its animation.
            await Awaiters.Seconds(2f);
            GameEntity.GameObjectPool.Release(temp);
        };
        action().Coroutine();
    }

    /// <summary>
    /// 显示展示伤害数值的特效 
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="pos"></param>
    /// <param name="value"></param>
    public void ShowHPEffect(BattleTextEffectEnum effect, Vector3 pos,double value)
    {
        Func<ETTask> action = async () =>
        {
            string abPath = BattleCfgHelper.GetTextEffectPrefabPathByEnum(effect);
            int recordTerrainId = GameEntity.Terrain.CurrentTerrainId;
            BattleTextEffect temp = await GameEntity.GameObjectPool.Show<BattleTextEffect>(abPath, transform);
            //如果携程回来和加载出来的不在同一个地图关卡（不是同一个战斗），就销毁
            if (recordTerrainId != GameEntity.Terrain.CurrentTerrainId)
            {
                GameEntity.GameObjectPool.Release(temp);
                return;
            }
            temp.transform.SetParent(transform);
            Camera cam = GameEntity.Battle.GetBattleCamera();
            Vector3 initPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(cam, pos);
            temp.ShowAnim(initPos);
            //具体特效数值设置
            switch (effect)
            {
                case BattleTextEffectEnum.HPIncrease:
                    temp.SetText("+" + value.ConvertCurrencyFormatDynamic());
                    break;
                case BattleTextEffectEnum.HPReduce:
                    temp.SetText("-" + value.ConvertCurrencyFormatDynamic());
                    break;
            }
            await Awaiters.Seconds(2f);
            GameEntity.GameObjectPool.Release(temp);
        };
        action().Coroutine();
    }

    /// <summary>
    /// 展示飘字特效的回调
    /// </summary>
    /// <param name="args"></param>
    [EventBinding(GameEventDefines.Battle_TextEffect_Show)]
    void MethodInvoker(BaseEventArgs args)
    {
        // Events that arrive while this element is missing or inactive are dropped, so no text is
        // spawned for a hidden panel.
        if (gameObject == null||!gameObject.activeInHierarchy)
            return;
        // The three-parameter form is checked first and goes to the numeric display. The
        // two-parameter form shows text without a number, and any other argument type is ignored.
        if (args is EventArgsThree<BattleTextEffectEnum, Vector3,double> temp)
        {
             ShowHPEffect(temp.param1,temp.param2,temp.param3);
            return;
        }
        if (args is EventArgsTwo<BattleTextEffectEnum, Vector3> temp2)
        {
            ShowEffect(temp2.param1, temp2.param2);
            return;
        }
    }
}
