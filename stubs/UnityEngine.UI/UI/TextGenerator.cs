// Stand-in for Unity (UnityEngine): TextGenerator, only what Text.cachedTextGenerator is asked for (the lines of the last layout).
namespace UnityEngine
{
    public sealed class TextGenerator
    {
        public int lineCount { get; private set; }
        public int characterCount { get; private set; }
        public int fontSizeUsedForBestFit { get; private set; }

        internal void Populate(string text, int fontSize)
        {
            characterCount = text.Length;
            lineCount = text.Length == 0 ? 0 : text.Split('\n').Length;
            fontSizeUsedForBestFit = fontSize;
        }
    }
}
