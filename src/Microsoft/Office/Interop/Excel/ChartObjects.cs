/*
 * Declares the late-bound Excel ChartObjects collection. Add places a new chart object and returns
 * it, and _Default picks one by index, each reached through its dispatch id.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("000208D0-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Default"), TypeIdentifier]
    public interface ChartObjects : IEnumerable
    {
        /// <summary>
        /// All four arguments are doubles, so passing them out of order still compiles.
        /// </summary>
        [DispId(0xb5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartObject Add([In] double Left, [In] double Top, [In] double Width, [In] double Height);
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object _Default([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
