/*
 * One localization row: an ID plus one string per supported language, built from a positional
 * array and read by LanguageCtrl.GetById. A short array does not throw. Each missing column is
 * logged and filled with the ID, so the key shows instead.
 */
using UnityEngine;

namespace Dortario.Framework{

    [System.Serializable]
    public class LanguageData
    {
        public string Id;
        public string ChineseSimplified;
        public string ChineseTraditional;
        public string English;
        public string Japanese;
        public string Korean;
        public string German;
        public string French;
        public string Spanish;
        public string Italian;
        public string Portuguese;
        public string Turkish;
        public string Indonesian;
        public string Thai;
        public string Vietnamese;
        public string Arabic;
        public string Russian;

        public LanguageData(string id, string[] array)
        {
            Id = id;
            // The array is read by position in the order of the assignments below, from
            // ChineseSimplified at 0 to Russian at 15. Reordering them shifts every language's
            // text. Elements beyond 15 are ignored.
            int index = 0;
            ChineseSimplified = GetStringAt(array, index++);
            ChineseTraditional = GetStringAt(array, index++);
            English = GetStringAt(array, index++);
            Japanese = GetStringAt(array, index++);
            Korean = GetStringAt(array, index++);
            German = GetStringAt(array, index++);
            French = GetStringAt(array, index++);
            Spanish = GetStringAt(array, index++);
            Italian = GetStringAt(array, index++);
            Portuguese = GetStringAt(array, index++);
            Turkish = GetStringAt(array, index++);
            Indonesian = GetStringAt(array, index++);
            Thai = GetStringAt(array, index++);
            Vietnamese = GetStringAt(array, index++);
            Arabic = GetStringAt(array, index++);
            Russian = GetStringAt(array, index++);
        }
        string GetStringAt(string[] array, int index)
        {
            // For example, a 3-element array fills the first three languages and logs 13 errors,
            // one per remaining column, each of which is set to Id.
            if (index >= array.Length)
            {
                Debug.LogError(string.Format("Error:LanguageData key {0},ArrayLength {1} <= Index {2}!", Id, array.Length, index));
                return Id;
            }
            return array[index];
        }
    }
}
