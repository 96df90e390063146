/*
 * Finds every BaseCommand subclass in an assembly by reflection, creates one instance per type
 * name and subscribes its StartRun to each event named by the type's EventCommandAttribute
 * entries. The instances live in cmdDic keyed by type name, and each remembers its events in
 * bindEvents so Clear can unsubscribe exactly those listeners before dropping the instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Dortario.Framework{
    public class CommandCtrl : BaseCtrl
    {
        /// <summary>
        /// Keyed by Type.Name, not FullName, so two command classes with the same short name in
        /// different namespaces share the instance created for the first one found.
        /// </summary>
        Dictionary<string, BaseCommand> cmdDic = new Dictionary<string, BaseCommand>();
        public void Clear()
        {
            var enumerator = cmdDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                BaseCommand cmd = enumerator.Current.Value;
                foreach (var ev in cmd.bindEvents)
                {
                    BaseEntity.EventCtrl.RemoveListener(ev, cmd.StartRun);
                }
                cmd.bindEvents.Clear();
            }
            cmdDic.Clear();
        }
        public void BindCommandInAssembly(Assembly assembly)
        {
            Debug.Log("BindCommandInAssembly：" + assembly.FullName);
            var allTypes = assembly.GetTypes();
            Type baseCommandType = typeof(BaseCommand);

            foreach (var type in allTypes)
            {
                // IsAssignableFrom is also true for BaseCommand itself and for abstract
                // subclasses; a type is only instantiated if it carries the attribute, since
                // creation happens inside the attribute loop.
                if (baseCommandType.IsAssignableFrom(type))
                {
                    var attribute = type.GetCustomAttributes<EventCommandAttribute>();
                    if (null == attribute)
                    {
                        Debug.LogError($"Error cannot find EventCommandAttribute in type{type.FullName}");
                        continue;
                    }
                    var attArr = attribute.GetEnumerator();
                    while (attArr.MoveNext())
                    {
                        BaseCommand cmd = null;
                        // A type with several attributes reaches here once per attribute; the
                        // first pass creates the instance and later passes reuse it.
                        if (!cmdDic.TryGetValue(type.Name, out cmd))
                        {
                            cmd = Activator.CreateInstance(type) as BaseCommand;
                            cmdDic.Add(type.Name, cmd);
                        }
                        //防止重复绑定同一事件
                        if (cmd.bindEvents.Contains(attArr.Current.eventName))
                        {
                            Debug.LogError($"Error:Command [{type.Name}] has bind event [{attArr.Current.eventName}]!!");
                            continue;
                        }
                        cmd.bindEvents.Add(attArr.Current.eventName);
                        BaseEntity.EventCtrl.AddListener(attArr.Current.eventName, cmd.StartRun);
                    }
                }
            }
        }
    }
}
