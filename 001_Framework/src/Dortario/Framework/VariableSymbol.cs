/*
 * Identifier token for the condition parser. ContainsChar accepts one letter, digit or underscore,
 * which lets the tokenizer extend a name such as a1_b. InitSymbol then requires a letter or
 * underscore first and stores the whole name.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 变量
    /// </summary>
    class VariableSymbol : ISymbol
    {
        static Regex CharRegex = new Regex("^[a-zA-Z0-9_]$");

        static Regex CheckRegex = new Regex("^[a-zA-Z_][a-zA-Z0-9_]*$");

        //数据字段名
        public string Value;

        public SymbolType Type()
        {
            return SymbolType.Variable;
        }

        public bool InitSymbol(string str)
        {
            if (!CheckRegex.IsMatch(str))
            {
                return false;
            }
            Value = str;
            return true;
        }

        public static bool ContainsChar(char c)
        {
            return CharRegex.IsMatch(c.ToString());
        }
    }
}
