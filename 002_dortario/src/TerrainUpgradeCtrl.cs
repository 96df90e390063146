/*
 * Reacts to the Event_OnTerrainUpgradeAdded event with the in-scene effects of some upgrades:
 * spawning a new employee or raising the adventurer cap. InitCtrl subscribes the handler and
 * OnDestroy unsubscribes it. The event arguments carry the upgrade type and a float array whose
 * first element is either the employee id or the amount to add. Hiring places a clickable box at
 * the employee's spawn position; the employee is created only when the box's callback runs, and
 * roles 2 and 3 then speak a greeting.
 */
using ET;
using Dortario.Framework;

public class TerrainUpgradeCtrl : BaseCtrl
{
    public override void InitCtrl()
    {
        GameEntity.EventCtrl.AddListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
    }

    private void OnDestroy()
    {
        GameEntity.EventCtrl.RemoveListener("Event_OnTerrainUpgradeAdded", OnTerrainUpgradeAdded);
    }

    private void OnTerrainUpgradeAdded(BaseEventArgs baseEventArgs)
    {
        // A failed cast leaves args null, and the handler then returns early. The local function
        // below reads args only when it is called, which happens after that check.
        var args = baseEventArgs as EventArgsTwo<TerrainUpgradeType, float[]>;

        void HandleEmployeeCreation()
        {
            // 获取员工的进入位置
            int employeeId = ((int)args.param2[0]);
            // Without a spawn position, the hire stops before the hired event fires, and nothing
            // is created.
            UnityEngine.Vector3? pos = GameEntity.Terrain.GetEmployeeSpawnPosition(employeeId);
            if (pos == null)
            {
                UnityEngine.Debug.LogError($"员工{employeeId}没有找到对应的位置");
                return;
            }


            // The hired event fires at once, before the box is clicked and before the employee
            // exists.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnEmployeeHired", employeeId));

            GameEntity.Device.CreateClickableBox(pos.Value, "skin1", o =>
            {
                //创建员工

                var point = pos.Value;

                var currTerrainId = GameEntity.Terrain.CurrentTerrainId;
                // The employee is created inside the box callback. The async callback runs after
                // the character is made, and only roles 2 and 3 get a line, chosen by role.
                GameEntity.Character.CreateEmployee(point, employeeId, async character =>
                {
                    int roleId = EmployeeCfgHelper.GetEmployeeCfg(employeeId).RoleId;
                    if (roleId != 2 && roleId != 3)
                    {
                        return;
                    }

                    string msgId = roleId == 2 ? "LiLi_2" : "Pite_1" ;
                    string msgString = GameEntity.LanguageCtrl.GetById(msgId);
                    if (character is Employee employee)
                    {
                        await employee.SayWithEmoji(msgString, EmojiType.Smile);
                    }
                }).Coroutine();
            }, null, EffectEnum.Smoke_2).Coroutine();
        }

        if (args == null)
        {
            return;
        }

        switch (args.param1)
        {
            case TerrainUpgradeType.HireNewEmployee:
                // 雇佣新员工
                HandleEmployeeCreation();
                break;
            case TerrainUpgradeType.AddCustomers:
                // 增加探险者总数上限
                GameEntity.Terrain.TotalAdventurerAmount += (int)args.param2[0];
                break;
            case TerrainUpgradeType.AddEmployeeAndAddAdventure:
                // 使用特殊加员工的方法
                GameEntity.Terrain.TotalAdventurerAmount += 1;
                HandleEmployeeCreation();
                break;
        }
    }
}
