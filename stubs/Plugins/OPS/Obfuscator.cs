// Stand-in for OPS.Obfuscator (attributes that steer the obfuscator; they do nothing at run time).
using System;

namespace OPS.Obfuscator.Attribute
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class MemberNotRenameAttribute : System.Attribute { }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DoNotObfuscateClassAttribute : System.Attribute { }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class SkipAttribute : System.Attribute { }
}
