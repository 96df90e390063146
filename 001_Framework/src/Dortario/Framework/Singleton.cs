/*
 * Lazily creates one shared T on the first read of Instance and returns it on later reads. The
 * protected constructor throws SingletonException once an instance exists, so a second new T()
 * fails. Release empties the slot, and the next Instance read builds a fresh object. Instance
 * never calls Awake.
 */
using System;

namespace Dortario.Framework
{
    /// <summary>
    /// 单例模式的泛型基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Singleton<T> where T : class, new()
    {
        protected static T _Instance;
        public static T Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new T();
                return _Instance;
            }
        }

        /**<summary> 单例的构造器，实例已存在时抛出异常。
        </summary>**/
        protected Singleton()
        {
            if (_Instance != null)
            {
                throw new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
            }
        }

        /**<summary>释放单例实例。 </summary>**/
        public static void Release()
        {
            _Instance = null;
        }

        public abstract void Awake();
    }

    public class SingletonException : Exception
    {
        /// <summary> 复盖原构造器构造 </summary>
        public SingletonException(string msg) : base(msg) { }
    }
}
