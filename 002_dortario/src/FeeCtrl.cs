/*
 * Takes a Fee from the pooled prefab and awaits its OnShow, so the returned Fee already has its
 * position, amount, counter and balloon set.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class FeeCtrl : BaseCtrl
{
    public override void InitCtrl()
    {
    }
    
    public async ETTask<Fee> CreateFee(Vector3 spawnPosition,double feeNum,Counter parentCounter)
    {
        //从对象池子池取对象进行初始化
        var poolItem = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/Other/Fee.prefab");
        var fee = poolItem.GetComponent<Fee>();
        //设置费用数量
        await fee.OnShow(spawnPosition,feeNum, parentCounter);
        return fee;
    }
}
