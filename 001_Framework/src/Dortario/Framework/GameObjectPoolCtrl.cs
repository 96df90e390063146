/*
 * Keeps named pools of instantiated prefabs, each a GameObjectPoolDetail holding the resource
 * path, capacity, full-pool strategy, scene-load clear rule and the items created so far. Get
 * reuses an item that is not in use, otherwise instantiates a new one through the loader while
 * below capacity, or applies the strategy when full. Release looks an item up by pool name and
 * item ID and ends its use. ClearPool destroys a pool's objects and forgets the pool, and
 * AutoClearOnLoadScene applies each pool's clear rule.
 */
using System.Collections.Generic;
using UnityEngine;
using ET;

namespace Dortario.Framework
{
    public class GameObjectPoolCtrl : BaseCtrl
    {
        /// <summary>
        /// Pool name to its detail; a name stays bound to one resource path until the pool is
        /// cleared.
        /// </summary>
        Dictionary<string, GameObjectPoolDetail> m_Pool = new Dictionary<string, GameObjectPoolDetail>();
        public bool HasPool(string poolName)
        {
            return m_Pool.ContainsKey(poolName);
        }

        public void ReleaseAllPools()
        {
            foreach (var item in m_Pool.Values)
            {
                // Only items still in use are released; idle ones need nothing.
                foreach (var poolItem in item.poolList)
                {
                    if (poolItem != null && poolItem.IsUsing)
                    {
                        Release(poolItem);
                    }
                }
            }
        }

        /// <summary>
        /// 添加一个新的对象池，如果已经存在对象池，则检查资源是否相同，相同则直接返回true
        /// <param name="strategy">当对象池已满，并且没有可用项可以使用的情况下，使用的策略</param>
        /// <param name="autoClearType">对象池的自动回收类型</param>
        /// </summary>
        public bool AddNewPool(string poolName, string resPath,
                                int maxCount = int.MaxValue,
                                PoolIsFullGetStrategy strategy = PoolIsFullGetStrategy.ReturnNull,
                                PoolAutoClearType autoClearType = PoolAutoClearType.Never)
        {
            // Re-adding a name succeeds only for the same path, and the existing pool's capacity,
            // strategy and clear type are kept even if new values are passed.
            if (m_Pool.ContainsKey(poolName))
            {
                var oldResPath = m_Pool[poolName].ResPath;
                //检查资源是否相同，若不相同则报错
                if (string.Equals(oldResPath, resPath))
                {
                    return true;
                }
                else
                {
                    Debug.LogError($"Error :pool name [{poolName}] exist:[{oldResPath}] && [{resPath}] ");
                    return false;
                }
            }
            m_Pool.Add(poolName, new GameObjectPoolDetail(resPath, maxCount, strategy, autoClearType));
            return true;
        }

        /// <summary>
        /// 获取存在对象池内的对象，如果没有则等待并创建，需要自己手动进行Release
        /// </summary>
        public async ETTask<T> Get<T>(string poolName, Transform parentTrans = null) where T : GameObjectPoolItem
        {
            GameObjectPoolDetail detail = null;
            if (!m_Pool.TryGetValue(poolName, out detail))
            {
                Debug.LogError($"Error: m_Pool [{poolName}] has not been init!");
                return default;
            }
            // Unused items are preferred, so capacity is only checked when every existing item is
            // busy.
            var retItem = detail.GetUnusingPoolItem() as T;
            if (retItem == null)
            {
                if (detail.IsPoolFull())
                {
                    switch (detail.GetStrategy)
                    {
                        case PoolIsFullGetStrategy.ReturnNull:
                            return default;
                        case PoolIsFullGetStrategy.ReturnFirst:
                            // Capacity is at least 1, so a full pool has an index 0; that item is
                            // handed out again even though it is already in use.
                            retItem = (T)(object)detail.poolList[0];
                            break;
                        default:
                            Debug.LogError($"No handled pool strategy:{detail.GetStrategy}");
                            return default;
                    }
                }
                else
                {
                    // Without an explicit parent the new object goes under this controller's
                    // transform.
                    var go = await BaseEntity.LoaderCtrl.InstantiateGameObject(detail.ResPath, parentTrans ?? GetParentNode());
                    if (go == null)
                    {
                        return default;
                    }
                    retItem = go.GetOrAddComponent<T>();
                    detail.poolList.Add(retItem);
                    // The ID is the list count after adding, plus one, so the first item gets 2
                    // and the second gets 3; Release(poolName, itemID) finds items by this ID.
                    retItem.InitPoolItem(detail.poolList.Count + 1, poolName);
                }
            }
            retItem.BeginUsePoolItem();

            return retItem;
        }
        public async ETTask<GameObjectPoolItem> Get(string poolName, Transform parentTrans = null)
        {
            return await Get<GameObjectPoolItem>(poolName, parentTrans);
        }

        /// <summary>
        /// 通过物体所属的对象池和对象为物体进行回收
        /// </summary>
        public void Release(GameObjectPoolItem item)
        {
            if (item == null || item.gameObject == null)
            {
                Debug.LogError($"Error: Release item is null!");
                return;
            }
            // Items are found by pool name and ID, so an item only releases into the pool that
            // created it.
            Release(item.PoolName, item.ItemID);
        }

        public void Release(string poolName, int itemID)
        {
            GameObjectPoolDetail detail = null;
            if (!m_Pool.TryGetValue(poolName, out detail))
            {
                Debug.LogError($"Error: m_Pool [{poolName}] has not been init!");

                return;
            }
            var retItem = detail.poolList.Find(e => e.ItemID == itemID);
            if (retItem == null)
            {
                Debug.LogError($"Error: cannot find Pool [{poolName}] by ItemID [{itemID}]!");

                return;
            }
            // Release does not call Destroy; ClearPool is the path that destroys the objects.
            retItem.EndUsePoolItem();
        }

        /// <summary>
        /// 清除对象池并销毁所有游戏物体
        /// </summary>
        public void ClearPool(string poolName)
        {
            if (!m_Pool.TryGetValue(poolName, out var detail))
            {
                Debug.LogWarning($"Error: m_Pool [{poolName}] has not been init!");
                return;
            }

            detail.ClearPool();
            m_Pool.Remove(poolName);
        }

        public void ClearAllPools()
        {
            // Keys are copied because ClearPool removes entries, which would break enumeration
            // over the live dictionary.
            List<string> poolNames = new List<string>(m_Pool.Keys);
            foreach (var poolName in poolNames)
            {
                ClearPool(poolName);
            }
        }

        public void AutoClearOnLoadScene()
        {
            List<string> poolNames = new List<string>(m_Pool.Keys);
            foreach (var poolName in poolNames) {
                PoolAutoClearType type = m_Pool[poolName].ClearType;
                // DestroyOnLoadNewScene destroys and forgets the pool, PushInPoolOnLoadNewScene
                // only releases busy items so the objects stay for reuse, and any other clear type
                // leaves the pool untouched.
                if (type == PoolAutoClearType.DestroyOnLoadNewScene) {
                    ClearPool(poolName);
                }
                else if (type == PoolAutoClearType.PushInPoolOnLoadNewScene) {
                    // GetAllUsingItems returns a separate list, so releasing items cannot disturb
                    // this iteration.
                    var items = m_Pool[poolName].GetAllUsingItems();
                    foreach (var item in items)
                    {
                        Release(item);
                    }
                }
            }
        }

        private Transform GetParentNode() {
            return transform;
        }
    }


    /// <summary>
    /// Per-pool state; poolList keeps every item created by Get, in creation order, until ClearPool
    /// empties it.
    /// </summary>
    class GameObjectPoolDetail
    {
        public string ResPath;
        public int Capcity;
        public PoolIsFullGetStrategy GetStrategy;
        public PoolAutoClearType ClearType;

        public List<GameObjectPoolItem> poolList;
        public GameObjectPoolDetail(string resPath, int capcity, PoolIsFullGetStrategy strategy, PoolAutoClearType clearType)
        {
            ResPath = resPath;
            // A maxCount of 0 or less becomes 1, so a pool can always hold at least one item.
            Capcity = Mathf.Max(1, capcity);
            GetStrategy = strategy;
            ClearType = clearType;
            poolList = new List<GameObjectPoolItem>();
        }
        /// <summary>
        /// 获取一个可用的GameObjectPoolItem
        /// </summary>
        public GameObjectPoolItem GetUnusingPoolItem()
        {
            foreach (var item in poolList)
            {
                if (!item.IsUsing) return item;
            }
            return null;
        }
        /// <summary>
        /// 对象池是否已满
        /// </summary>
        public bool IsPoolFull()
        {
            return poolList.Count >= Capcity;
        }

        public List<GameObjectPoolItem> GetAllUsingItems()
        {
            List<GameObjectPoolItem> usingItems = new List<GameObjectPoolItem>();
            foreach (var item in poolList)
            {
                if(item.IsUsing){
                    usingItems.Add(item);
                }
            }
            return usingItems;
        }
        public void ClearPool()
        {
            foreach (var item in poolList)
            {
                // Destroys the GameObjects of all items, busy or not, so callers still holding an
                // item must not use it afterwards.
                UnityEngine.Object.Destroy(item.gameObject);
            }
            poolList.Clear();
        }
    }
}
