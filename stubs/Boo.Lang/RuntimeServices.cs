// Stand-in for Boo.Lang's RuntimeServices (Boo.Lang is not served by the package registry here):
// only the two members that the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // String joining, as the converted scripts use it for "text" + value.
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        // A new array of that element type holding the items of both.
        public static Array AddArrays(Type elementType, Array lhs, Array rhs)
        {
            Array result = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
            Array.Copy(lhs, result, lhs.Length);
            Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
            return result;
        }
    }
}
