/*
 * Holds one system's unlock condition as a binary tree of And/Or nodes whose leaves are check
 * types, each with its own params row. The tree is copied from a parsed SymbolLinkedNode in the
 * constructor. Each leaf is evaluated by passing its type and row to
 * GameEntity.SystemCtrl.CheckByType. The other methods walk the same tree to list its check types,
 * pick the leftmost leaf, find the params for a type, or report the first failing leaf for lock
 * tips. With a null params list or node, the tree stays null and every check returns false.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

/// <summary>
///     系统开放数据类
/// </summary>
public partial class SystemData
{
    /// <summary>
    /// When Operate is None the node is a leaf that uses CheckEnum and paramsData and has no
    /// children; otherwise only Left and Right are used.
    /// </summary>
    private class SystemLinkedData
    {
        public OpearatorType Operate;
        public CheckType     CheckEnum;
        public int[]         paramsData;
        public SystemLinkedData  Left, Right;
    }

    private SystemLinkedData linkedData;
    /// <summary>
    /// Cursor into paramsList during construction only. Leaves take rows in left-to-right
    /// depth-first order, so for "A &amp; (B | C)" A gets row 0, B row 1 and C row 2. paramsList
    /// must have at least as many rows as the tree has leaves.
    /// </summary>
    private int              paramIndex;

    public SystemData(int[][] paramsList, SymbolLinkedNode node)
    {
        if (paramsList == null || node == null)
        {
            return;
        }
        // Reset here so numbering always starts at row 0 for this tree.
        paramIndex = 0;
        linkedData = CircleInit(paramsList, node);
    }

    /// <summary>
    /// Copies the parsed tree; a leaf's value is its check type and it takes the next params row.
    /// </summary>
    private SystemLinkedData CircleInit(int[][] paramsList, SymbolLinkedNode node)
    {
        // A missing child stays null, and both evaluators treat a null node as false.
        if (node == null)
            return null;
        var data = new SystemLinkedData { Operate = node.Operator };
        if (node.Operator == OpearatorType.None)
        {
            data.CheckEnum  = (CheckType)node.Value;
            data.paramsData = paramsList[paramIndex++];
            return data;
        }
        data.Left  = CircleInit(paramsList, node.Left);
        data.Right = CircleInit(paramsList, node.Right);
        return data;
    }

    public bool Check()
    {
        return CircleCheck(linkedData);
    }

    /// <summary>
    /// Returns the overall result together with the type of the first leaf evaluated that failed.
    /// DefaultClose is returned when no leaf failed, including when the result is false only
    /// because of a null node.
    /// </summary>
    public (bool, CheckType) CheckAndFindFirstFalseCheckType()
    {
        bool      isRecursionFinish = false;
        CheckType checkType         = CheckType.DefaultClose;
        bool CircleCheckAndFindFirstFalseCheckType(SystemLinkedData data)
        {
            // Once a leaf has failed, the recorded type is not replaced by later failures.
            // Evaluation continues with the usual short-circuit, so the overall result matches Check.
            if (data == null)
            {
                return false;
            }
            switch (data.Operate)
            {
                case OpearatorType.None:
                    bool result = GameEntity.SystemCtrl.CheckByType(data.CheckEnum, data.paramsData);
                    if (!result && !isRecursionFinish)
                    {
                        checkType         = data.CheckEnum;
                        isRecursionFinish = true;
                    }
                    return result;
                case OpearatorType.And:
                    return CircleCheckAndFindFirstFalseCheckType(data.Left) &&
                           CircleCheckAndFindFirstFalseCheckType(data.Right);
                case OpearatorType.Or:
                    return CircleCheckAndFindFirstFalseCheckType(data.Left) ||
                           CircleCheckAndFindFirstFalseCheckType(data.Right);
                default:
                    Debug.LogError($"未处理的枚举：{data.Operate}");
                    return false;
            }
        }
        // Tuple elements are evaluated left to right, so checkType is read only after the
        // recursion has recorded it.
        return (CircleCheckAndFindFirstFalseCheckType(linkedData), checkType);
    }

    /// <summary>
    /// And skips the right branch when the left is false, and Or skips it when the left is true, so
    /// the checker for a skipped leaf never runs.
    /// </summary>
    private bool CircleCheck(SystemLinkedData data)
    {
        if (data == null)
            return false;
        switch (data.Operate)
        {
            case OpearatorType.None:
                return GameEntity.SystemCtrl.CheckByType(data.CheckEnum, data.paramsData);

            case OpearatorType.And:
                return CircleCheck(data.Left) && CircleCheck(data.Right);

            case OpearatorType.Or:
                return CircleCheck(data.Left) || CircleCheck(data.Right);

            default:
                Debug.LogError($"未处理的枚举：{data.Operate}");
                return false;
        }
    }

    /// <summary>
    /// Visits both branches regardless of short-circuiting, and the HashSet lists a type that
    /// appears in several leaves only once.
    /// </summary>
    public HashSet<CheckType> GetContainCheckTypes()
    {
        HashSet<CheckType> list = new HashSet<CheckType>();
        CircleGetContainCheckTypes(linkedData, list);
        return list;
    }

    private void CircleGetContainCheckTypes(SystemLinkedData data, HashSet<CheckType> list)
    {
        if (data == null)
            return;

        switch (data.Operate)
        {
            case OpearatorType.None:
                list.Add(data.CheckEnum);
                break;

            case OpearatorType.And:
            case OpearatorType.Or:
                CircleGetContainCheckTypes(data.Left, list);
                CircleGetContainCheckTypes(data.Right, list);
                break;

            default:
                Debug.LogError($"未处理的枚举：{data.Operate}");
                break;
        }
    }

    /// <summary>
    /// 获取条件解锁类型 和 参数
    /// </summary>
    /// <returns></returns>
    public (CheckType, int[]) GetFirstCheckTipInfo()
    {
        // Gives the leftmost leaf's type and params even if that leaf currently passes; for "A |
        // B" this is always A.
        var targetData = CircleGetFirstCheckData(linkedData);
        if (targetData == null)
        {
            return (CheckType.DefaultClose, new int[] { });
        }
        return (targetData.CheckEnum, targetData.paramsData);
    }

    /// <summary>
    /// 返回第一个非操作符节点
    /// </summary>
    /// <returns></returns>
    private SystemLinkedData CircleGetFirstCheckData(SystemLinkedData data)
    {
        if (data == null)
            return null;

        if (data.Operate == OpearatorType.None)
        {
            return data;
        }
        // Only Left is followed, so an operator node with a null left child yields null, and the
        // caller falls back to DefaultClose with an empty array.
        return CircleGetFirstCheckData(data.Left);
    }

    /// <summary>
    /// 获取检查关键字对应的参数
    /// </summary>
    /// <param name="checkType">检查关键字</param>
    /// <param name="param">参数</param>
    /// <returns>是否找到对应检查关键字</returns>
    public bool TryGetParamsByCheckType(CheckType checkType, out int[] param)
    {
        // A preorder search in which the first matching node wins; hasCheckType stops the
        // remaining traversal once a match is found.
        bool   hasCheckType = false;
        param = null;
        int[] tempParam     = null;

        void Check(SystemLinkedData node)
        {
            if (hasCheckType)
                return;

            if (node == null)
                return;

            if (node.CheckEnum == checkType)
            {
                hasCheckType = true;
                tempParam    = node.paramsData;
                return;
            }

            if (node.Left != null)
            {
                Check(node.Left);
            }
            if (node.Right != null)
            {
                Check(node.Right);
            }
        }
        Check(linkedData);
        param = tempParam;
        return hasCheckType;
    }
}
