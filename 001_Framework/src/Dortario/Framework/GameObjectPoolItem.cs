/*
 * Marks a pooled GameObject with an id and a pool name, and switches it between in use and idle.
 * BeginUsePoolItem and EndUsePoolItem set IsUsing first, then toggle the active state, then call
 * the virtual hook. As a result, OnEnable and OnDisable handlers already see the new IsUsing
 * value, and subclasses react last.
 */
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 游戏物体对象池：
    /// 1.使用时启用GameObject，并调用自身OnBeginUse()方法；
    /// 2.回收时禁用GameObject，并调用自身OnEndUse()方法。
    /// </summary>
    public class GameObjectPoolItem : MonoBehaviour
    {
        public int ItemID { get;private set; }

        public string PoolName { get; private set; }

        public bool IsUsing { get; private set; }

        /// <summary>
        /// 初始化对象池物体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="poolname"></param>
        public void InitPoolItem(int id, string poolname)
        {
            ItemID = id;
            PoolName = poolname;
        }

        public void BeginUsePoolItem()
        {
            IsUsing = true;
            gameObject.SetActive(true);
            OnBeginUse();
        }

        public void EndUsePoolItem()
        {
            IsUsing = false;
            gameObject.SetActive(false);
            OnEndUse();
        }

        protected virtual void OnBeginUse()
        {

        }

        protected virtual void OnEndUse()
        {

        }
    }
}
