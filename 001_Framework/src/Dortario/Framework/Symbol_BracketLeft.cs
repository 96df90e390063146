/*
 * A separator token that rejects every string: InitSymbol always returns false.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    internal class Symbol_BracketLeft : ISymbol
    {

        public bool InitSymbol(string str)
        {
            return false;
        }
        public SymbolType Type()
        {
            return SymbolType.Separator;
        }
    }
}
