/*
 * A two-character separator token. It stores the first two characters of its text, matches only
 * that exact pair, and its ToString shows just the first character. InitSymbol needs a string of
 * at least two characters, or the indexer throws.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{ 
     internal class Symbol_Separator : ISymbol
    {
        public char value1;
        public char value2;
        public bool InitSymbol(string s)
        {
           value1 = s[0];
            value2 = s[1];
            return true;
        }
        public SymbolType Type()
        {
            return SymbolType.Separator;
        }
        public bool Matching(char a, char b)
        {
            return value1 == a && value2 == b;
        }

        public override string ToString()
        {
            return value1.ToString();
        }
    }    
     internal enum BracketType
    {
        None,
        Left,
        Right,
    }

}
