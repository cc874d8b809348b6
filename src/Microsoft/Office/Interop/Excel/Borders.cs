/*
 * Declares the part of Excel's Borders COM interface that the program calls, reached through
 * IDispatch by the dispatch id on each member.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with this GUID lets the runtime treat the interface as the same type as any
    /// other Borders declaration carrying that GUID.
    /// </summary>
    [ComImport, Guid("00020855-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Default"), TypeIdentifier]
    public interface Borders : IEnumerable
    {
        /// <summary>
        /// Color is marshalled as a VARIANT (UnmanagedType.Struct), so the object set must hold a
        /// value COM can convert.
        /// </summary>
        [DispId(0x63)]
        object Color { [DispId(0x63), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x63), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x77)]
        object LineStyle { [DispId(0x77), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x77), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
