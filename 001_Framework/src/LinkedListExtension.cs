/*
 * Gives index access to a LinkedList by walking from whichever end is closer, so at most about
 * half the nodes are visited.
 */
using System;
using System.Collections.Generic;

public static class LinkedListExtension
{
    /// <summary>
    /// 查找链表中指定索引处的节点
    /// </summary>
    /// <typeparam name="T">链表元素类型</typeparam>
    /// <param name="list">目标链表</param>
    /// <param name="index">指定的索引</param>
    /// <returns>链表中指定索引处的节点</returns>
    public static LinkedListNode<T> FindAt<T>(this LinkedList<T> list, int index)
    {
        if (index >= list.Count || index < 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        // count >> 1 is half the count. Example: with 5 nodes, index 1 takes one step from First
        // and index 3 takes one step back from Last.
        if (index < list.Count >> 1) // 选择从头开始查找
        {
            var temp = list.First;
            for (int i = 0; i < index; i++)
            {
                temp = temp.Next;
            }

            return temp;
        }
        else // 选择从尾开始查找 
        {
            var temp = list.Last;
            for (int i = list.Count - 1; i > index; i--)
            {
                temp = temp.Previous;
            }

            return temp;
        }
    }
}
