/*
 * Turns a TimeSpan into a DateTime by filling a fixed template with two-digit fields and parsing
 * the result. Run replaces placeholder {i} with the value chosen by the constructor's symbol i,
 * then hands the text to DateTime.TryParse. It returns null for non-TimeSpan input or unparsable
 * text, and logs and returns null on an exception.
 */
using System;

namespace Dortario.Framework
{
    internal partial class DateTimeFormat
    {
        //表达式中的参数
        //{0}月  {1}级  {2}天  {3}时  {4}分  {5}秒
        //特别注意，计算和显示的规则是不同的。
        //比如Second从显示上来说不能超过60，但是后面的对于久久后的时间来说就明显有问题了。
        private static string bassString = "({0}月{1}级{2}·{3}:{4}:{5})";
        /// <summary>
        /// Order matters: passing DD, HH, mm, ss fills {0} with days, {1} with hours and so on.
        /// Placeholders beyond the last symbol stay in the text.
        /// </summary>
        public DateTimeFormat(params TimeSymbol[] symbols)
        {
            Expression = GetExpression();
            Symbol = symbols;
        }

        public DateTime? Run(object getter)
        {
            if (getter is TimeSpan == false)
            {
                return null;
            }
            try
            {
                // The symbol at i fills placeholder {i}.
                string text = Expression;
                for (int i = 0; i < Symbol.Length; i++)
                {
                    // Works on a copy, so Expression keeps its placeholders for later runs.
                    text = text.Replace("{" + i + "}", GetOutput((TimeSpan)getter, Symbol[i]));
                }

                DateTime dt;
                return DateTime.TryParse(text, out dt) ? dt : (DateTime?)null;
            }
            catch
            {
                GameCore.Debug.LogConfigErr("DateTimeFormat.Run After TimeSpan format，err 1001");
                return null;
            }
        }

        /// <summary>
        /// 从工具表格中读取表达式，如果没有就用特殊表达式。
        /// </summary>
        /// <returns></returns>
        private string GetExpression()
        {
            var gsf = bassString;
            if (string.IsNullOrEmpty(gsf))
            {
                GameCore.Debug.LogConfigErr("DateTimeFormat.Run After TimeSpan format，err 1002");
            }

            return gsf;
        }

        /// <summary>
        /// Formats one TimeSpan component with two digits. For example, 1 day 3 h 5 min 9 s gives
        /// 01, 03, 05 and 09. Any other symbol logs an error and gives 00. Values of 100 or more,
        /// such as 120 days, keep all their digits.
        /// </summary>
        private string GetOutput(TimeSpan ts, TimeSymbol symbol)
        {
            string resule = "00";
            switch (symbol)
            {
                case TimeSymbol.DD:
                    resule = ts.Days.ToString("D2");
                    break;
                case TimeSymbol.HH:
                    resule = ts.Hours.ToString("D2");
                    break;
                case TimeSymbol.mm:
                    resule = ts.Minutes.ToString("D2");
                    break;
                case TimeSymbol.ss:
                    resule = ts.Seconds.ToString("D2");
                    break;
                default:
                    GameCore.Debug.LogConfigErr("DateTimeFormat.Run After TimeSpan format，err 1003");
                    break;
            }
            return resule;
        }
    }
}
