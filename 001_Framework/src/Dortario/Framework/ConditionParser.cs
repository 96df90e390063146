/*
 * Declares the kinds of condition-expression tokens and the interface each token implements:
 * report its kind and initialise itself from text.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace Dortario.Framework
{
    internal enum SymbolType
    {
        None,
        Digit,
        Variable,
        Operate,
        Separator,
    }

    internal interface ISymbol
    {
        SymbolType Type();
        bool InitSymbol(string str);
    }
}
