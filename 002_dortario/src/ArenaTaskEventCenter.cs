/*
 * When the arena system's status event fires, this asks ArenaTaskCtrl to check the unlock and load
 * the season's task IDs.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;

public class ArenaTaskEventCenter : MonoEventBinder
{
    [SystemStatusEventBinding(SystemIDEnum.Arena)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        GameEntity.ArenaTask.CheckSystemAndInitTaskIds();
    }

    private void CheckAllTasks(TaskEnum taskType)
    {
        GameEntity.ArenaTask.CheckTask(taskType);
    }
}
