// Stand-in for Crosstales Bad Word Filter (Singleton<T>, BWFManager, ManagerMask).
using System;
using System.Collections.Generic;

namespace Crosstales.Common.Util
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        static T _instance;
        public static T Instance => _instance ??= new T();
    }
}

namespace Crosstales.BWF.Model.Enum
{
    [Flags]
    public enum ManagerMask { None = 0, BadWord = 1, Domain = 2, Capitalization = 4, Punctuation = 8, All = 15 }
}

namespace Crosstales.BWF
{
    using Crosstales.BWF.Model.Enum;

    /// <summary>Checks text against the loaded bad-word lists: the plug-in's text resources under
    /// Filters/BadWords, a word a line.</summary>
    public class BWFManager : Crosstales.Common.Util.Singleton<BWFManager>
    {
        readonly HashSet<string> _words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        ManagerMask _loaded;

        public void Load(ManagerMask mask = ManagerMask.All)
        {
            _loaded |= mask;
            // Only BadWord loads anything; the other flags are recorded but have no checks, unlike
            // the plug-in's filter for each.
            if ((mask & ManagerMask.BadWord) == 0) return;
            foreach (var list in UnityEngine.Resources.LoadAll<UnityEngine.TextAsset>("Filters/BadWords"))
                foreach (var w in list.text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)) _words.Add(w);
        }

        public bool Contains(string text, ManagerMask mask = ManagerMask.All)
        {
            if (string.IsNullOrEmpty(text) || (_loaded & mask & ManagerMask.BadWord) == 0) return false;
            foreach (var w in _words)
                if (text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0) return true;
            return false;
        }
    }
}
