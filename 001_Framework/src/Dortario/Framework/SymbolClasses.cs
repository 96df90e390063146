/*
 * Token kinds and the tree node of the condition-expression parser. Each token class pairs a
 * static ContainsChar with InitSymbol. The tokenizer uses ContainsChar to decide whether a
 * character may extend the current token, and InitSymbol validates the finished token text and
 * stores its value. SymbolLinkedNode is the parsed result: a leaf has Operator None and a Value or
 * VariableName, and an inner node holds an operator with Left and Right subtrees.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 数字
    /// </summary>
    class DigitSymbol : ISymbol
    {
        static readonly char[] Chars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        static readonly Regex CheckRegex = new Regex("^[0-9]+$");

        public int Value;

        public SymbolType Type()
        {
            return SymbolType.Digit;
        }

        /// <summary>
        /// Digits also pass VariableSymbol's character test, but the tokenizer checks DigitSymbol
        /// first, so a token that begins with a digit is a number.
        /// </summary>
        public static bool ContainsChar(char c) { return Chars.Contains(c); }

        public bool InitSymbol(string str)
        {
            // The regex rules out signs and all other characters. TryParse still fails on text
            // beyond int range, such as 3000000000.
            if (!CheckRegex.IsMatch(str))
                return false;

            if (!int.TryParse(str, out Value))
            { return false; }

            return true;
        }
    }

    /// <summary>
    /// 运算符
    /// </summary>
    class OperateSymbol : ISymbol
    {
        static readonly char[] Chars = new char[] { '&', '|', '=', '!', '>', '<' };

        public OpearatorType Operate;

        public SymbolType Type()
        {
            return SymbolType.Operate;
        }

        public static bool ContainsChar(char c) { return Chars.Contains(c); }

        public bool InitSymbol(string str)
        {
            // Operator characters always extend the current operator token, so a run like >=
            // arrives as one string. Only the eight exact spellings below are accepted, so a lone
            // ! or == fails.
            switch (str)
            {
                case "&":
                    Operate = OpearatorType.And;
                    break;

                case "|":
                    Operate = OpearatorType.Or;
                    break;
                case "=":
                    Operate = OpearatorType.Equal;
                    break;

                case "!=":
                    Operate = OpearatorType.NotEqual;
                    break;

                case ">":
                    Operate = OpearatorType.BiggerThan;
                    break;

                case ">=":
                    Operate = OpearatorType.BiggerEqualThan;
                    break;

                case "<":
                    Operate = OpearatorType.SmallThan;
                    break;

                case "<=":
                    Operate = OpearatorType.SmallEqualThan;
                    break;

                default:
                    Debug.LogError("不支持的操作符：" + str);
                    return false;
            }
            return true;
        }

    }

    /// <summary>
    /// 分隔符 — 左右括号
    /// </summary>
    class SeparatorSymbol : ISymbol
    {
        static readonly char[] Chars = new char[] { '(', ')' };

        public BracketType Bracket;

        public SymbolType Type()
        {
            return SymbolType.Separator;
        }

        public static bool ContainsChar(char c) { return Chars.Contains(c); }

        /// <summary>
        /// Brackets never extend a token, so (( reaches here as two separate ( tokens.
        /// </summary>
        public bool InitSymbol(string str)
        {
            if (str == "(")
            {
                Bracket = BracketType.Left;
                return true;
            }

            if (str == ")")
            {
                Bracket = BracketType.Right;
                return true;
            }

            return false;
        }

    }
    /// <summary>
    /// 关系表达式类定义
    /// </summary>
    public class SymbolLinkedNode
    {
        /// <summary> 当前节点操作符 </summary>
        public OpearatorType Operator;

        /// <summary> 左侧节点 </summary>
        public SymbolLinkedNode Left;

        /// <summary> 右侧节点 </summary>
        public SymbolLinkedNode Right;

        /// <summary> 当前节点值类型--数字 </summary>
        public int Value;

        /// <summary> 当前节点值类型--变量 </summary>
        public string VariableName;
    }
}
