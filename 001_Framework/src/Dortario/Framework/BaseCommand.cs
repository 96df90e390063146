/*
 * Base for event-driven commands: CommandCtrl fills bindEvents and registers StartRun as the
 * listener, which runs Run and logs any exception instead of letting it reach the event
 * dispatcher.
 */
using System.Collections.Generic;
using System;
namespace Dortario.Framework{
    public abstract class BaseCommand
    {
        public List<string> bindEvents = new List<string>(2);
        protected abstract void Run(BaseEventArgs args);
        public void StartRun(BaseEventArgs args)
        {
            try
            {
                Run(args);
            }
            catch (Exception e)
            {
                LogUtils.Error(e.ToString(), true);
            }
        }
    }
}
