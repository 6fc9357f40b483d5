// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang), which no package
// registry serves: the late-bound member access and conversions that decompiled UnityScript calls.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Sets a public field or property by name, converting numbers to its type.</summary>
        public static object SetProperty(object target, string name, object value)
        {
            Type t = target.GetType();
            FieldInfo f = t.GetField(name);
            if (f != null) f.SetValue(target, Convert.ChangeType(value, f.FieldType));
            else
            {
                PropertyInfo p = t.GetProperty(name) ?? throw new MissingMemberException(t.Name, name);
                p.SetValue(target, Convert.ChangeType(value, p.PropertyType));
            }
            return value;
        }

        /// <summary>Numbers and booleans compare by value (true is 1); anything else by Equals.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        static bool IsNumber(object o) => o is bool || o is int || o is float || o is double || o is long;

        public static int UnboxInt32(object o) => Convert.ToInt32(o);
        public static bool UnboxBoolean(object o) => Convert.ToBoolean(o);
        public static float UnboxSingle(object o) => Convert.ToSingle(o);
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Reads a public field or property by name.</summary>
        public static object GetProperty(object target, string name)
        {
            Type t = target.GetType();
            FieldInfo f = t.GetField(name);
            if (f != null) return f.GetValue(target);
            PropertyInfo p = t.GetProperty(name) ?? throw new MissingMemberException(t.Name, name);
            return p.GetValue(target);
        }
    }
}
