namespace Dortario.Framework
{
    internal partial class DateTimeFormat
    {
        /// <summary>The date text with {i} placeholders that Run fills.</summary>
        private string Expression;

        /// <summary>The time parts, in placeholder order.</summary>
        private TimeSymbol[] Symbol;
    }
}

namespace GameCore
{
    /// <summary>
    /// Logs of the game core.
    /// </summary>
    internal static class Debug
    {
        /// <summary>
        /// A config or format value that is wrong.
        /// </summary>
        public static void LogConfigErr(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
