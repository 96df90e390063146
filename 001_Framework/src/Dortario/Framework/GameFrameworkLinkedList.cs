using System.Collections.Generic;

namespace Dortario.Framework
{
    /// <summary>
    /// A LinkedList that also takes Add, which appends at the end.
    /// </summary>
    public class GameFrameworkLinkedList<T> : LinkedList<T>
    {
        public void Add(T value)
        {
            AddLast(value);
        }
    }
}
