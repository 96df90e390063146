/*
 * Store element whose lifecycle callbacks do nothing, so its bound widgets keep whatever the
 * prefab shows.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class UIStoreBlackFridayLimitDiscountItem : UIElement
    {
        [UIViewBinding] private uiUIStoreBlackFridayLimitDiscountItem ui;

        #region 业务参数

        #endregion


        #region 生命周期回调

        protected override async ETTask OnAwake()
        {
        }

        protected override void OnDestroy()
        {
        }

        #endregion
    }
}
