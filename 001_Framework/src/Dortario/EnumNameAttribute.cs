using System;

namespace Dortario
{
    /// <summary>
    /// A readable name for an enum member, e.g. [EnumName("关闭")] Close.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumNameAttribute : Attribute
    {
        public readonly string name;

        public EnumNameAttribute(string name)
        {
            this.name = name;
        }
    }
}
