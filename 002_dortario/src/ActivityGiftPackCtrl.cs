/*
 * Declares a controller whose initialization and gift-pack selling methods have empty bodies.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class ActivityGiftPackCtrl : BaseCtrl
{
    public override void InitCtrl()
    {
    }

    /// <summary>
    /// 尝试出售礼包
    /// </summary>
    public void TrySellGiftPack()
    {
    }
}
