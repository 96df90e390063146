/*
 * Turns a condition string such as a1>=10&(b<2) into a SymbolLinkedNode tree in three passes. The
 * first pass groups characters into typed token strings, extending the last token while its kind
 * allows appending and the character belongs to that kind. The second builds ISymbol objects,
 * rejecting any that fail InitSymbol and checking that brackets pair up. The third, GrammarParse,
 * recursively splits the token range at its loosest operator. Lexing and bracket errors are logged
 * and make TryParse return false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 符号类型解析帮助器
    /// </summary>
    public class SymbolParseHelper
    {
        /// <summary>
        /// 将表达式字符串解析为关系表达式节点
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dataNode"></param>
        /// <returns></returns>
        public static bool TryParse(string str, out SymbolLinkedNode dataNode)
        {
            dataNode = null;
            // Null, empty or whitespace-only input is rejected here; whitespace inside a longer
            // string is handled by the tokenizer below.
            if (string.IsNullOrWhiteSpace(str))
            {
                Debug.LogError("字符串为空！！");
                return false;
            }

            #region 词法分析

            List<(SymbolType, string)> tempSymbols = new List<(SymbolType, string)>();

            #region 记录所有符号及字符串

            int i = 0;
            while (i < str.Length)
            {
                // Example: a1>=10&(b<2) yields Variable a1, Operate >=, Digit 10, Operate &,
                // Separator (, Variable b, Operate <, Digit 2, Separator ). A digit after letters
                // extends the variable, while 10a splits into Digit 10 and Variable a.
                var currentChar = str[i++];

                if (tempSymbols.Count > 0)
                {
                    var symbolInfo = tempSymbols[^1];
                    var type = symbolInfo.Item1;

                    if (IsCanAppend(type) && ContainsChar(type, currentChar))
                    {
                        tempSymbols[^1] = (type, symbolInfo.Item2 + currentChar);
                        continue;
                    }
                }

                // A character outside all four sets, including a space, is logged and filed as
                // Digit. That token then fails the digit check in the second pass, so TryParse
                // returns false.
                var symbolType = GetSymbolTypeByChar(currentChar);
                tempSymbols.Add((symbolType, currentChar.ToString()));
            }

            #endregion

            #region 根据字符串具体解析

            List<ISymbol> symbols = new List<ISymbol>(tempSymbols.Count);
            Stack<BracketType> bracketFlags = new Stack<BracketType>(tempSymbols.Count);
            foreach (var tempInfo in tempSymbols)
            {
                var symbolType = tempInfo.Item1;
                var str_tempSymbol = tempInfo.Item2;

                ISymbol symbol = null;
                switch (symbolType)
                {
                    case SymbolType.Digit:
                        symbol = new DigitSymbol();
                        break;

                    case SymbolType.Variable:
                        symbol = new VariableSymbol();
                        break;

                    case SymbolType.Operate:
                        symbol = new OperateSymbol();
                        break;

                    case SymbolType.Separator:
                        symbol = new SeparatorSymbol();
                        break;

                    default:
                        Debug.LogError($"未处理的符号类型：{symbolType}");
                        return false;
                }

                if (symbol.InitSymbol(str_tempSymbol))
                {
                    symbols.Add(symbol);
                }
                else
                {
                    Debug.LogError($"解析[{symbolType}]类型的字符串 [{str_tempSymbol}] 出错!");
                    return false;
                }

                // A right bracket must close an open left one on the stack, so )( fails at the ).
                // Unclosed left brackets are caught after the loop.
                if (symbolType == SymbolType.Separator)//检查括号是否匹配
                {
                    if (symbol is SeparatorSymbol sepa)
                    {
                        if (sepa.Bracket == BracketType.Left)
                        {
                            bracketFlags.Push(BracketType.Left);
                        }
                        else if (sepa.Bracket == BracketType.Right)
                        {
                            if (bracketFlags.Count > 0 && bracketFlags.Peek() == BracketType.Left)
                            {
                                bracketFlags.Pop();
                            }
                            else
                            {
                                Debug.LogError("括号格式错误，左右不匹配!!");
                                return false;
                            }
                        }
                        else
                        {
                            Debug.LogError($"未处理的类型：{sepa.Bracket}!!");
                            return false;
                        }
                    }
                }
            }

            if (bracketFlags.Count > 0)
            {
                Debug.LogError("括号不匹配！");
                return false;
            }

            #endregion

            #endregion

            #region 语法分析

            // Brackets stay in symbols; GrammarParse uses them only to measure nesting depth.
            dataNode = GrammarParse(symbols);

            if (dataNode == null)
            {
                return false;
            }
            else
            {
                return true;
            }
            #endregion
        }

        static bool ContainsChar(SymbolType type, char c)
        {
            switch (type)
            {
                case SymbolType.Digit:
                    return DigitSymbol.ContainsChar(c);
                case SymbolType.Variable:
                    return VariableSymbol.ContainsChar(c);
                case SymbolType.Operate:
                    return OperateSymbol.ContainsChar(c);
                case SymbolType.Separator:
                    return SeparatorSymbol.ContainsChar(c);

                default:
                    Debug.LogError($"Unhandled symbol type : {type}");
                    return false;
            }
        }

        /// <summary>
        /// Separators return false so each bracket stays its own token; the other kinds let runs of
        /// their characters merge.
        /// </summary>
        static bool IsCanAppend(SymbolType type)
        {

            switch (type)
            {
                case SymbolType.Digit:
                    return true;
                case SymbolType.Variable:
                    return true;
                case SymbolType.Operate:
                    return true;

                case SymbolType.Separator:
                    return false;

                default:
                    Debug.LogError($"Unhandled symbol type : {type}");
                    return false;
            }
        }

        /// <summary>
        /// Order matters because a digit matches both DigitSymbol and VariableSymbol: a 7 is
        /// classed as a digit, and only an existing Variable token can absorb digits.
        /// </summary>
        static SymbolType GetSymbolTypeByChar(char c)
        {
            if (DigitSymbol.ContainsChar(c))
                return SymbolType.Digit;

            if (VariableSymbol.ContainsChar(c))
                return SymbolType.Variable;

            if (OperateSymbol.ContainsChar(c))
                return SymbolType.Operate;

            if (SeparatorSymbol.ContainsChar(c))
                return SymbolType.Separator;

            Debug.LogError($"无法识别的字符：[{c}]");
            return SymbolType.Digit;
        }

        /// <summary>
        /// 语法分析
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        static SymbolLinkedNode GrammarParse(List<ISymbol> list, int startIndex = -1, int endIndex = -1)
        {
            if (list == null || list.Count == 0)
            {
                Debug.LogError("GrammarParse：参数为空！！");
                return null;
            }

            // A negative bound stands for the start or end of the whole list.
            if (startIndex < 0)
            {
                startIndex = 0;
            }

            if (endIndex < 0)
            {
                endIndex = list.Count - 1;
            }

            // An empty range, such as the right side of a trailing operator in a&, yields null.
            if (endIndex < startIndex)
            {
                return null;
            }

            #region 从左到右解析成链表

            int operatorIndex = -1;
            // Starts far above any bracket depth, so the first operator in the range is taken.
            int lastBracketLevel = 99999;
            int bracketLevel = 0;
            bool isLogicOperator = false;

            int digitCount = 0;
            int lastDigitIndex = -1;
            SymbolType digitType = SymbolType.None;

            for (int i = startIndex; i <= endIndex; i++)
            {
                var type = list[i].Type();

                if (type == SymbolType.Separator)
                {
                    // A range cut from inside brackets, such as (b from (b<2), keeps its bracket
                    // tokens, which only shift the depth count.
                    bracketLevel += (list[i] as SeparatorSymbol).Bracket == BracketType.Left ? 1 : -1;
                }
                else if (type == SymbolType.Operate)
                {
                    // At one bracket level an and/or binds looser than a comparison, so the split is made there.
                    var operate = (list[i] as OperateSymbol).Operate;
                    bool isLogic = operate == OpearatorType.And || operate == OpearatorType.Or;
                    // Net effect: at the shallowest depth the last & or | wins, and otherwise the
                    // last comparison wins. So a&b|c splits at | into (a&b)|c, which makes & and |
                    // equal in rank and left-associative. In a1>=10&(b<2), the scan takes >= at
                    // index 1, then & at index 3 (a logic operator at equal depth), and skips < at
                    // index 6 (depth 1).
                    if (bracketLevel < lastBracketLevel || (bracketLevel == lastBracketLevel && (isLogic || !isLogicOperator)))
                    {
                        operatorIndex = i;
                        lastBracketLevel = bracketLevel;
                        isLogicOperator = isLogic;
                    }
                }
                else if (type == SymbolType.Digit || type == SymbolType.Variable)
                {
                    digitCount++;
                    lastDigitIndex = i;
                    digitType = type;
                }
                else
                {
                    Debug.LogError($"未处理的SymbolType ：{type}");
                }
            }

            #endregion

            if (operatorIndex < 0)//没有操作符
            {
                // Brackets are not counted, so the range (b becomes a leaf for b. Two operands
                // with no operator between them, like 10a, give digitCount 2 and fail.
                if (digitCount == 1 && lastDigitIndex >= 0)//只存在数字
                {
                    SymbolLinkedNode result = new SymbolLinkedNode();
                    result.Operator = OpearatorType.None;
                    if (digitType == SymbolType.Digit)
                    {
                        result.Value = (list[lastDigitIndex] as DigitSymbol).Value;
                    }
                    else if (digitType == SymbolType.Variable)
                    {
                        result.VariableName = (list[lastDigitIndex] as VariableSymbol).Value;
                    }
                    return result;
                }
                else
                {
                    Debug.LogError($"语法分析错误：从【{startIndex}】~【{endIndex}】中包含了{digitCount}个数字符号，索引为{lastDigitIndex}");
                    return null;
                }
            }

            // The operator token belongs to neither half. For a1>=10&(b<2), the root & gets Left
            // from tokens 0..2 and Right from tokens 4..8, where < at index 6 splits again into (b
            // and 2).
            return new SymbolLinkedNode()
            {
                Operator = (list[operatorIndex] as OperateSymbol).Operate,
                Value = 0,
                VariableName = null,
                Left = GrammarParse(list, startIndex, operatorIndex - 1),
                Right = GrammarParse(list, operatorIndex + 1, endIndex),
            };
        }
    }
}
