/*
 * Maps operator text to a comparison or logical operator type. InitSymbol asks the static Instance
 * factory for a subclass, copies that subclass's opearatorType and returns whether the text was
 * recognised. Each subclass only presets one operator type in its constructor.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    public enum OpearatorType
    {
        None,
        And,
        Or,
        Equal,      //
        NotEqual,
        BiggerThan,
        BiggerEqualThan,
        SmallThan,
        SmallEqualThan,
    }
    internal class Symbol_Operate : ISymbol
    {
        public SymbolType Type()
        {
            return SymbolType.Operate;
        }
        public OpearatorType opearatorType = OpearatorType.None;
        public bool InitSymbol(string s)
        {
            Symbol_Operate target = Instance(s);
            // Unrecognised text leaves the current type unchanged, so a fresh symbol stays None.
            opearatorType = target == null? opearatorType: target.opearatorType;
            return target != null;
        }

        /// <summary>
        /// Both = and == mean Equal. += and -= mean strictly greater and strictly smaller, and a
        /// trailing * makes them inclusive; for example, +=* gives BiggerEqualThan. Matching is
        /// exact, so text with surrounding spaces returns null.
        /// </summary>
        static Symbol_Operate Instance(string str)
        {
            switch (str)
            {
                case "=": return new Symbol_Equal();
                case "==": return new Symbol_Equal();
                case "!=": return new Symbol_NotEqual();
                case "+=": return new Symbol_BiggerThan();
                case "-=": return new Symbol_SmallThan();
                case "+=*": return new Symbol_BiggerEqualThan();
                case "-=*": return new Symbol_SmallEqualThan();
                case "&&": return new Symbol_And();
                case "||": return new Symbol_Or();
                default: return null;
            }
        }
    }

    internal class Symbol_And : Symbol_Operate
    {
        public Symbol_And()
        {
            opearatorType = OpearatorType.And;
        }
    }
    internal class Symbol_Or : Symbol_Operate
    {
        public Symbol_Or()
        {
            opearatorType = OpearatorType.Or;
        }
    }
    internal class Symbol_Equal : Symbol_Operate
    {
        public Symbol_Equal()
        {
            opearatorType = OpearatorType.Equal;
        }
    }
    
    internal class Symbol_NotEqual : Symbol_Operate
    {
        public Symbol_NotEqual()
        {
            opearatorType = OpearatorType.NotEqual;
        }
    }

    internal class Symbol_BiggerThan : Symbol_Operate
    {
        public Symbol_BiggerThan()
        {
            opearatorType = OpearatorType.BiggerThan;
        }
    }
    internal class Symbol_BiggerEqualThan : Symbol_Operate
    {
        public Symbol_BiggerEqualThan()
        {
            opearatorType = OpearatorType.BiggerEqualThan;
        }
    }
    internal class Symbol_SmallThan : Symbol_Operate
    {
        public Symbol_SmallThan()
        {
            opearatorType = OpearatorType.SmallThan;
        }
    }

    internal class Symbol_SmallEqualThan : Symbol_Operate
    {
        public Symbol_SmallEqualThan()
        {
            opearatorType = OpearatorType.SmallEqualThan;
        }
    }
}
