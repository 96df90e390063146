/*
 * Conditional that picks an adventurer who needs ordering, sends the employee to the bring side of
 * that adventurer's counter, stores the adventurer on the ProcessingAndSaleModule and sets its
 * Ordering flag. It fails when the employee has no such module, there are no adventurers, or none
 * needs ordering.
 */
using BehaviorDesigner.Runtime.Tasks;

public class ChoseAdventurer : Conditional {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override TaskStatus OnUpdate() {
        if (!m_Employee.TryGetModule(out ProcessingAndSaleModule module)) {
            return TaskStatus.Failure;
        }

        if (GameEntity.Character.Adventurers.Count == 0) {
            return TaskStatus.Failure;
        }

        var adventurer = GameEntity.Character.HaveAdventureWhoNeedOrdering();
        if (adventurer == null) {
            return TaskStatus.Failure;
        }

        m_Employee.Go(adventurer.CurrentCounter.BringSide);
        module.CurrentAdventurer = adventurer;
        module.CurrentAdventurer.Ordering = true;
        return module.CurrentAdventurer != null ? TaskStatus.Success : TaskStatus.Failure;
    }
}
