/*
 * Declares a late-bound Excel range interface whose default indexer reads and writes cell values
 * by optional row and column indexes.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being IDispatch-only, every call dispatches through Invoke by DispId instead of a vtable.
    /// </summary>
    [TypeIdentifier, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// Both indexes are optional VARIANTs, so either may be left out.
        /// </summary>
        [IndexerName("_Default")]
        object this[[In, MarshalAs(UnmanagedType.Struct), Optional] object RowIndex, [MarshalAs(UnmanagedType.Struct), In, Optional] object ColumnIndex]
        {
            // DispId 0 marks the default member, and PreserveSig turns off automatic
            // HRESULT-to-exception conversion.
            [DispId(0), MethodImpl(MethodImplOptions.PreserveSig)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(0), MethodImpl(MethodImplOptions.PreserveSig)]
            [param: MarshalAs(UnmanagedType.Struct), In, Optional]
            set;
        }
    }
}
