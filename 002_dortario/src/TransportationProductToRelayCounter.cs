/// <summary>
/// 拿起加工者完成的菜品  换到一个合适的柜台
/// </summary>
public class TransportationProductToRelayCounter : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;
    /// <summary>
    /// Mirrors GameEntity.Device.Counters by index, holding each non-sell counter and null in the
    /// slots of sell counters.
    /// </summary>
    private Counter[] m_CacheCounters;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
        m_CacheCounters = new Counter[GameEntity.Device.Counters.Count];
    }

    public override void OnStart()
    {
        // Resizes the cache when the counter count has changed since OnAwake and nulls every slot,
        // so counters from a previous run are not reused.
        void ClearArray()
        {
            //内部有数据更新问题
            if (m_CacheCounters.Length != GameEntity.Device.Counters.Count)
            {
                m_CacheCounters = new Counter[GameEntity.Device.Counters.Count];
            }

            for (int i = 0; i < m_CacheCounters.Length; i++)
            {
                if (m_CacheCounters != null && m_CacheCounters[i] != null)
                {
                    m_CacheCounters[i] = null;
                }
            }
        }

        //设计：需要使用这个 指定柜台
        ClearArray();
        //传送员最空闲柜台查询 查询最低等级的

        for (int i = 0; i < GameEntity.Device.Counters.Count; i++)
        {
            Counter counter = GameEntity.Device.Counters[i];
            //只需要放两个不，因为还有一个要用于售卖
            if (counter.CounterType != CounterType.Sell)
            {
                m_CacheCounters[i] = counter;
            }
        }

        //最少的商品放置进行，哪次最空闲放哪里让他运输
        int firstValueAccumulateIndex = 0;
        // Seeds the search with the first non-null slot. If there is none, the index stays 0,
        // which holds null and makes the task return below.
        for (int i = 0; i < m_CacheCounters.Length; i++)
        {
            if (m_CacheCounters[i] != null)
            {
                firstValueAccumulateIndex = i;
                break;
            }
        }

        // Picks the counter with the smallest ProductsAmountMark, and ties keep the earlier index;
        // for example, marks 2, 0, 0 pick index 1.
        for (int i = 0; i < m_CacheCounters.Length; i++)
        {
            if (m_CacheCounters[i] != null)
            {
                if (m_CacheCounters[i].ProductsAmountMark < m_CacheCounters[firstValueAccumulateIndex].ProductsAmountMark)
                {
                    firstValueAccumulateIndex = i;
                    continue;
                }
            }
        }

        Counter targetCounter = m_CacheCounters[firstValueAccumulateIndex];
        if (targetCounter == null)
        {
            return;
        }

        //最佳位置的绑定设置处理
        if (m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            processingAndSaleModule.CurrentCounter = targetCounter;
        }

        // The mark is raised as soon as the counter is chosen, before anything is placed. The next
        // transporter starting this task then sees the reservation and spreads to a less-loaded
        // counter.
        m_Employee.Go(targetCounter.BringSide);
        //缓存值传递
        targetCounter.ProductsAmountMark += 1;
    }

    /// <summary>
    /// Reports Success at once without waiting for the walk to finish.
    /// </summary>
    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
    }
}
