/*
 * A variable-name token: InitSymbol stores the text as given and always succeeds, and ToString
 * returns that text.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace Dortario.Framework
{
    /// <summary>
    /// 变量
    /// </summary>
    internal class Symbol_Variable : ISymbol
    {
        public string value;
        public bool InitSymbol(string s)
        {
            // No check is made, so null or empty text is stored too.
            value = s;
            return true;
        }
        public SymbolType Type()
        {
            return SymbolType.Variable;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
