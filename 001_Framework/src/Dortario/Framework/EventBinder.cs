/*
 * Registers a target object's methods marked with EventBindingAttribute as listeners on
 * BaseEntity.EventCtrl and removes them again on Dispose. Init finds the methods through
 * EventBinderHelper, which reflects over a type once and caches the result by full type name.
 * AddAllEvents turns each attribute into a delegate and lets the attribute wrap it. It then
 * records the final delegate, so Dispose removes exactly the delegates that were added.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Dortario.Framework
{

    public class EventBinder 
    {
        protected List<(string eventName,System.Action<BaseEventArgs> action)> _handlers = new List<(string eventName, System.Action<BaseEventArgs> action)>(64);

        protected object _target;
        protected System.Type _type;
        protected bool _isInit;
        
        public virtual void Init(object target=null)
        {
            // Dispose does not reset this flag, so a disposed binder never registers again.
            if(_isInit)return;
            _isInit = true;
            
            // Without a target the binder binds its own methods, so a subclass can declare
            // handlers on itself.
            _target = target == null ? this : target;
            _type = _target.GetType();
            AddAllEvents();
        }

        public virtual void Dispose()
        {
            foreach ((string eventName, System.Action<BaseEventArgs> handler) eventData in _handlers)
            {
                BaseEntity.EventCtrl.RemoveListener(eventData.eventName , eventData.handler);
            }
            _handlers.Clear();
        }

        protected virtual void AddAllEvents()
        {
            var methodInfoList = EventBinderHelper.GetEventBindInfo(_type).methodInfoList;
            
            for(var index = 0; index < methodInfoList.Count; index++)
            {
                var eventInfo = methodInfoList[index];
                // The method must fit Action<BaseEventArgs>: it must return void and take one
                // parameter that accepts BaseEventArgs. Otherwise CreateDelegate throws, and the
                // remaining methods are not bound.
                var baseHandler =
                    (System.Action<BaseEventArgs>)System.Delegate.CreateDelegate(typeof(System.Action<BaseEventArgs>),
                        _target, eventInfo.methodInfo);
                var handler = eventInfo.attribute.CreateDelegate(baseHandler);

                _handlers.Add((eventInfo.eventName, handler));
                BaseEntity.EventCtrl.AddListener(eventInfo.eventName, handler);
            }
        }
        
        
        /// <summary>
        /// 搜索工具
        /// </summary>
        protected static class EventBinderHelper
        {
            static Dictionary<string, EventBindClassInfo> _methodDic = new Dictionary<string, EventBindClassInfo>();

            public static EventBindClassInfo GetEventBindInfo(System.Type type)
            {
                string key = type.FullName;
                if (_methodDic.ContainsKey(key))
                {
                    return _methodDic[key];
                }

                var info = new EventBindClassInfo(type.FullName);
                // The entry is stored before its list is filled. The struct copy in the dictionary
                // shares the same List object, so the methods added below still show up in the
                // cached entry.
                _methodDic.Add(key, info);
            
                // DeclaredOnly limits the search to methods declared on this exact type, so
                // attributed methods of a base class are not found for a subclass instance.
                var methods = type.GetMethods(EventBindingAttribute.EffectFlags);
            
                for(int i = 0 ; i < methods.Length ; i++)
                {
                    var attrs = methods[i].GetCustomAttributes<EventBindingAttribute>();
                    foreach (var attr in attrs)
                    {
                        info.methodInfoList.Add(new EventBindMethodInfo(attr , attr.eventName , methods[i]));
                    }
                }

                return info;
            }
        }
        
        protected struct EventBindClassInfo
        {
            public string                  typeName;
            public List<EventBindMethodInfo> methodInfoList;

            public EventBindClassInfo(string typeName)
            {
                this.typeName       = typeName;
                methodInfoList = new List<EventBindMethodInfo>();
            }
        }
        
        protected struct EventBindMethodInfo
        {
            public EventBindingAttribute attribute;
            public string               eventName;
            public MethodInfo           methodInfo;

            public EventBindMethodInfo(EventBindingAttribute attr, string evtName, MethodInfo method)
            {
                attribute  = attr;
                eventName  = evtName;
                methodInfo = method;
            }
        }
    }
}
