using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
[DebuggerNonUserCode]
internal class Resources2
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources2()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager Manager => resourceMan ??= 
        CreateManager("_zvKpUDWcZBVYk18VpyGjeE14Dyo", GetAssemblyOf(ResolveType(typeof(Resources2).TypeHandle)));

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

    internal static Bitmap ChaseSmallIcon => (Bitmap)Manager.GetObject("ChaseSmallIcon", Culture);

    internal static Type ResolveType(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static Assembly GetAssemblyOf(Type type)
    {
        return type.Assembly;
    }

    internal static ResourceManager CreateManager(string baseName, Assembly assembly)
    {
        return new ResourceManager(baseName, assembly);
    }
}
