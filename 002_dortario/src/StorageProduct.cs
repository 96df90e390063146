/// <summary>
/// 放回产品
/// </summary>
public class StorageProduct : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart()
    {
        // The task needs both a carried product and a target counter; without them it does nothing
        // and still reports Success.
        if (!m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule) ||
            processingAndSaleModule.CurrentCounter == null || processingAndSaleModule.CurrentProduct == null)
        {
            return;
        }

        m_Employee.Stop();
        Counter counter = processingAndSaleModule.CurrentCounter;
        ProductItem product = processingAndSaleModule.CurrentProduct;
        // The product is attached to the counter's third child, half a unit up, before it is
        // registered with the counter.
        product.SetParent(counter.transform.GetChild(2).gameObject, UnityEngine.Vector2.up * 0.5f);
        counter.StorageProduct(product);
        // Clearing the module's product and counter together with IsPickUpProduct frees the
        // employee to take the next product.
        processingAndSaleModule.CurrentProduct = null;
        processingAndSaleModule.CurrentCounter = null;
        m_Employee.IsPickUpProduct = false;
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        //不存在需要等待
        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
    }
}
