/*
 * An integer token whose InitSymbol parses its text with int.TryParse and reports whether that
 * succeeded.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// 数字
    /// </summary>
    internal class Symbol_Number : ISymbol
    {
        public int value = -999999999;
        public bool InitSymbol(string s)
        {
            int i = value;
            // On a failed parse, TryParse writes 0, so value becomes 0 rather than keeping the
            // -999999999 starting value.
            bool b = int.TryParse(s, out i);
            value = i;
            return b;
        }
        public SymbolType Type()
        {
            return SymbolType.Digit;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
