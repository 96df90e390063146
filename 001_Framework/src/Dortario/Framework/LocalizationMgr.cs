/*
 * Lists the supported languages and declares an empty part of the Localization class.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    // 语言版本
    [Serializable]
    public enum Language
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
        Korean,
        German,
        French,
        Spanish,
        Italian,
        Portuguese,
        Turkish,
        Indonesian,
        Thai,
        Vietnamese,
        Arabic,
        Russian,
        /// <summary>
        /// Default is 999 and FromBackEnd follows as 1000, well apart from the ordinary languages
        /// numbered 0 to 15.
        /// </summary>
        Default = 999,
        FromBackEnd,
    }

    public partial class Localization
    {
  
    }
}
