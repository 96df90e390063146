/// <summary>
/// 放原材料
/// </summary>
public class StorageRawmaterial : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart()
    {
        base.OnStart();
        if (!m_Employee.TryGetModule<ProductionModule>(out var productionModule))
        {
            return;
        }

        // Each run starts one 0.05-second interaction with no body pose. An employee without a
        // production module starts nothing.
        m_Employee.Interaction(0.05f, productionModule.StorageOneRawmaterial, BodyType.None).Coroutine();
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        // Reports Running until that short interaction has completed.
        if (!m_Employee.IsInteractionCompleted)
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Running;
        }
        else
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
        }
    }
}
