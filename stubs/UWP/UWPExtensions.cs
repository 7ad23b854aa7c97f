// Stand-in for the UWP build's reflection helper UWPExtensions, answered by .NET's own reflection.
using System.Reflection;

namespace System
{
    public static class UWPExtensions
    {
        public static bool IsDefined(Type attributeType, MemberInfo member)
        {
            return Attribute.IsDefined(member, attributeType);
        }
    }
}
