/*
 * Maps the type names in table headers to .NET types and back, checks identifiers, splits and
 * joins tab-separated table text, and gives the default cell text for each type. TryParseFieldType
 * strips a "[][]" or "[]" suffix and then resolves the rest through GetType. An "enum(...)"
 * wrapper is looked up by name in the current AppDomain, and anything else comes from the fixed
 * dictionary. FieldTypeToString builds the reverse text. GetDefaultValue writes defaults through
 * the CfgToString overloads of ConfigConvertExtend, so they read back through its parsers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Text;

namespace Dortario.Framework
{
    public static class ConfigHelper
    {
        /// <summary>
        /// Cells in a row are separated by tabs and rows by CRLF; SplitConfigText and
        /// CombineConfigText both use these.
        /// </summary>
        public static readonly string TxtPropertySeparator = "\t";
        public static readonly string TxtLineSeparator = "\r\n";

        /// <summary>
        /// A class name must start with a letter or underscore, then letters, digits or underscores
        /// only: "Item_1" passes, while "1Item" and "Item-1" fail. Field names use the same rule.
        /// </summary>
        static readonly Regex ClassNameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z_0-9]*$");
        static readonly Regex FieldNameRegex = new Regex(@"^[a-zA-Z_][a-zA-Z_0-9]*$");
        /// <summary>
        /// Unanchored, so the match can be anywhere in the text. The dotted name inside the
        /// parentheses is checked only by its character set.
        /// </summary>
        static readonly Regex EnumTypeRegex = new Regex(@"enum\([a-zA-Z_0-9.]*\)");//enum(包名.枚举名)
        public static readonly string ArraySuffix = "[]";
        public static readonly string Array2DSuffix = "[][]";

        /// <summary>
        /// Header type names and the types they stand for. GetType reads this forward, and
        /// GetTypeName reads it in reverse by matching Type.Name.
        /// </summary>
        static Dictionary<string, Type> _dic = new Dictionary<string, Type>() {
            { "int", typeof(int) },
            { "long", typeof(long) },
            { "float", typeof(float) },
            { "double", typeof(double) },
            { "string", typeof(string) },
            { "bool", typeof(bool) },
            { "DateTime", typeof(DateTime) },
            { "Vector2", typeof(Vector2) },
            { "Vector3", typeof(Vector3) },
            { "Color32", typeof(Color32) },
            { "Color", typeof(Color) },

        };

        /// <summary>
        /// 检查名称合法性
        /// </summary>
        /// <param name="filedName"></param>
        /// <returns></returns>
        public static bool IsFieldNameVaild(string filedName)
        {
            return FieldNameRegex.IsMatch(filedName);
        }

        /// <summary>
        ///检查类名合法性 
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public static bool IsClassNameValid(string className)
        {
            return ClassNameRegex.IsMatch(className);
        }

        /// <summary>
        /// 是否包含指定基础类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool ContainType(Type type)
        {
            if (type == null) return false;
            // Every enum counts as supported, whether or not it appears in the dictionary.
            if (type.IsEnum) return true;
            return !string.IsNullOrEmpty(GetTypeName(type));
        }
        /// <summary>
        /// 是否包含指定基础类型
        /// </summary>
        /// <param name="typeStr"></param>
        /// <returns></returns>

        public static bool ContainType(string typeStr)
        {
            var enumInfo = TryParseEnumType(typeStr);
            // An "enum(...)" form counts as supported by its shape alone; only GetType checks
            // whether that enum type exists.
            if (enumInfo.Item1) return true;
            return _dic.ContainsKey(typeStr);
        }
        /// <summary>
        /// 根据字符形式获取类型
        /// </summary>
        /// <param name="typeStr"></param>
        /// <returns></returns>
        public static Type GetType(string typeStr)
        {
            var enumInfo = TryParseEnumType(typeStr);
            // The text inside the parentheses is passed as the type name, so "enum(Game.Kind)"
            // looks up "Game.Kind". Names found in neither place give null.
            if (enumInfo.Item1) return AssemblyUtils.FindTypeInDomain(AppDomain.CurrentDomain, enumInfo.Item2);
            if (_dic.ContainsKey(typeStr)) return _dic[typeStr];
            return null;
        }
        /// <summary>
        /// 获取类型的字符形式
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTypeName(Type type, bool isFullName = false)
        {
            if (type.IsEnum)
            {
                // isFullName only matters for enums; any other type returns its dictionary key.
                if (isFullName == false) return type.Name;
                return type.FullName;
            }
            else
            {
                foreach (var kv in _dic)
                {
                    // Matching is by short Type.Name, so typeof(Vector3) gives "Vector3". A type
                    // that matches no entry gives "", which ContainType(Type) reads as
                    // unsupported.
                    if (kv.Value.Name == type.Name) return kv.Key;
                }
            }
            return "";
        }
        public static bool TryParseFieldType(string typeStr, out Type type, out FieldArrayType arrayType)
        {
            // "[][]" must be tested first because it also ends with "[]". The Substring lengths 4
            // and 2 equal the suffix lengths, so "float[][]" gives float with Array2D, and
            // "enum(A.B)[]" gives "enum(A.B)" with Array.
            if (typeStr.EndsWith(Array2DSuffix))
            {
                arrayType = FieldArrayType.Array2D;
                typeStr = typeStr.Substring(0, typeStr.Length - 4);
            }
            else if (typeStr.EndsWith(ArraySuffix))
            {
                arrayType = FieldArrayType.Array;
                typeStr = typeStr.Substring(0, typeStr.Length - 2);
            }
            else
            {
                arrayType = FieldArrayType.None;
            }
            type = GetType(typeStr);
            // arrayType is set even when resolution fails, and the method returns false after
            // logging.
            if (type == null) Debug.LogError("解析属性类型失败：[" + typeStr + "]");

            return type != null;
        }
        public static string FieldTypeToString(Type type, FieldArrayType arrayType)
        {
            // Enums are written by full name here, inside the "enum(...)" wrapper that GetType
            // expects.
            string typeStr = GetTypeName(type, true);
            if (type.IsEnum) typeStr = "enum(" + typeStr + ")";
            if (arrayType == FieldArrayType.Array2D)
            {
                typeStr += Array2DSuffix;
            }
            else if (arrayType == FieldArrayType.Array)
            {
                typeStr += ArraySuffix;
            }
            return typeStr;
        }



        #region ConfigPropertyTable中表格的分割、文件内容的分割和Read结果生成文件

        /// <summary>
        /// 解析表格文本
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string[][] SplitConfigText(string text)
        {
            // Empty lines are dropped, but empty cells are kept so columns stay aligned: "a\t\tb"
            // gives three cells. Text that uses bare "\n" line breaks stays a single row.
            string[] dataStrs = text.Split(new string[] { ConfigHelper.TxtLineSeparator }, StringSplitOptions.RemoveEmptyEntries);
            string[][] allData = new string[dataStrs.Length][];
            for (int i = 0; i < dataStrs.Length; i++)
                allData[i] = dataStrs[i].Split(new string[] { ConfigHelper.TxtPropertySeparator }, StringSplitOptions.None);
            return allData;
        }
        /// <summary>
        /// 组合表格文本
        /// </summary>
        /// <param name="allDatas"></param>
        /// <returns></returns>

        public static string CombineConfigText(List<List<string>> allDatas)
        {
            StringBuilder sbr = new StringBuilder();
            for (int i = 0; i < allDatas.Count; i++)
            {
                List<string> list = allDatas[i];
                for (int j = 0; j < list.Count; j++)
                {
                    sbr.Append(list[j]);
                    if (j != list.Count - 1)
                        sbr.Append(ConfigHelper.TxtPropertySeparator);
                }
                // Separators go only between cells and between rows, so there is no trailing tab
                // or line break. An empty row becomes an empty line, which SplitConfigText drops.
                if (i != allDatas.Count - 1)
                    sbr.Append(ConfigHelper.TxtLineSeparator);

            }
            return sbr.ToString();
        }




        #endregion

        public static string GetDefaultValue(Type type, FieldArrayType arrayType)
        {
            // An unsupported type is logged and gives "".
            if (!ContainType(type))
            {
                Debug.LogError($"Error:Not contained type:{type}");
                return "";
            }
            switch (arrayType)
            {
                // Array columns default to "null", which the array parsers turn into empty arrays.
                case FieldArrayType.Array: return ConfigConvertExtend.Empty;
                case FieldArrayType.Array2D: return ConfigConvertExtend.Empty;
                default:
                    // Enums default to "0", the same numeric form the enum CfgToString writes;
                    // ParseEnum logs it if 0 is not a named member.
                    if (type.IsEnum) return new int().CfgToString();
                    if (type == typeof(int)) return new int().CfgToString();
                    if (type == typeof(long)) return new long().CfgToString();
                    if (type == typeof(float)) return new float().CfgToString();
                    if (type == typeof(double)) return new double().CfgToString();
                    // Strings default to "null", which ParseString reads as "".
                    if (type == typeof(string)) return ConfigConvertExtend.Empty;
                    if (type == typeof(bool)) return new bool().CfgToString();
                    if (type == typeof(DateTime)) return new DateTime().CfgToString();
                    if (type == typeof(Vector2)) return new Vector2().CfgToString();
                    if (type == typeof(Vector3)) return new Vector3().CfgToString();
                    // Written as "(0 0 0 0)", which reads back as the same transparent default.
                    if (type == typeof(Color32)) return new Color32().CfgToString();
                    if (type == typeof(Color)) return new Color().CfgToString();
                    break;
            }
            // Reached when ContainType accepts a type that no equality check above matches, such
            // as another type that shares a short name with a dictionary entry.
            Debug.LogError($"Error NO handled DefaultValue:{type} {arrayType}");
            return "";
        }

        static (bool, string) TryParseEnumType(string typeStr)
        {
            // On failure the second element is an error message, not a type name; callers read it
            // only when the first element is true.
            if (!EnumTypeRegex.IsMatch(typeStr)) return (false, "枚举格式不匹配:[" + typeStr + "]");

            int leftIndex = typeStr.IndexOf("(");
            int rightIndex = typeStr.IndexOf(")");
            // Rejects a missing bracket and empty parentheses: in "enum()" left is 4 and right is
            // 5, and 4 >= 4 makes it fail.
            if (leftIndex < 0 || rightIndex < 0 || leftIndex >= rightIndex - 1) return (false, "枚举格式左右括号错误:[" + typeStr + "]");

            // For "enum(A.B)", left is 4 and right is 8, so Substring(5, 3) returns "A.B".
            return (true, typeStr.Substring(leftIndex + 1, (rightIndex - leftIndex - 1)));
        }
    }
}
