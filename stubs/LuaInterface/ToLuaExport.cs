// Stand-in for the part of ulua's ToLuaExport that DelegateType (src/LuaBase.cs) calls: C#-style type names.
using System;
using System.Linq;

public static class ToLuaExport
{
    /// <summary>The type as C# writes it: "int", "System.Collections.Generic.List<string>", "A.B" for a nested B.</summary>
    public static string GetTypeStr(Type t)
    {
        if (t == typeof(int)) return "int";
        if (t == typeof(float)) return "float";
        if (t == typeof(double)) return "double";
        if (t == typeof(bool)) return "bool";
        if (t == typeof(string)) return "string";
        if (t == typeof(object)) return "object";
        if (t == typeof(long)) return "long";
        if (t == typeof(uint)) return "uint";
        if (t == typeof(void)) return "void";
        if (t.IsArray) return GetTypeStr(t.GetElementType()) + "[]";
        string name = (t.IsGenericType ? t.GetGenericTypeDefinition().FullName : t.FullName ?? t.Name).Replace('+', '.');
        if (!t.IsGenericType) return name;
        name = name.Substring(0, name.IndexOf('`'));
        return name + "<" + string.Join(",", t.GetGenericArguments().Select(GetTypeStr)) + ">";
    }

    /// <summary>The name a generic type's Lua library goes by, as the Wrap files are named: "List_int", "Dictionary_int_BoxData".</summary>
    public static string GetGenericLibName(Type t)
    {
        if (!t.IsGenericType) return GetTypeStr(t).Replace(".", "_").Replace("[]", "s");
        string name = t.Name.Substring(0, t.Name.IndexOf('`'));
        return name + "_" + string.Join("_", t.GetGenericArguments().Select(GetGenericLibName));
    }
}
