/*
 * Declares a subset of Excel's COM object model: opening a workbook, reading its active sheet,
 * closing it, and reading or writing cell ranges. Workbooks.Open hands back a Workbook whose
 * members all come from _Workbook. ActiveSheet comes back as a plain object, and Range gives rows,
 * columns, a count, an indexer and two views of cell values. Optional object parameters marshal as
 * VARIANTs, so callers may leave them out.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Only Open is declared. IEnumerable lets callers foreach over the collection, and
    /// DefaultMember names the _Default member used for late-bound default-property access.
    /// </summary>
    [DefaultMember("_Default")]
    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Every argument after Filename is an optional VARIANT. LCIDConversion(15) tells interop
        /// that the unmanaged method takes a locale id at position 15. With the 15 declared
        /// parameters at indices 0 to 14, that is the last slot; it is filled from the calling
        /// thread's culture, not by callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x783), LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }

    /// <summary>
    /// The coclass interface that Workbooks.Open returns. Excel's type library gives it _Workbook's
    /// GUID; every member comes from _Workbook.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook : _Workbook
    {
    }

    /// <summary>
    /// Declares only ActiveSheet and Close, which Workbook inherits unchanged.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// Marshalled from an IDispatch pointer, so whether the active sheet is a worksheet or a
        /// chart sheet is known only at run time.
        /// </summary>
        [DispId(0x133)]
        object ActiveSheet
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x133)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// All three arguments are optional VARIANTs. As with Open, LCIDConversion(3) adds a locale
        /// id after them, at index 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(3), DispId(0x115)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
    }

    /// <summary>
    /// InterfaceIsIDispatch sends every member call through IDispatch by its DispId rather than a
    /// vtable slot, so the member order here need not match Excel's.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range
    {
        [DispId(0xf1)]
        Range Columns
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x76)]
        int Count
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x76)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this the default member, used in C# as range[row, column]. Both indexes
        /// are optional VARIANTs, and Excel counts them from 1, relative to the range's top-left
        /// cell.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            [param: In, Optional, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(0x102)]
        Range Rows
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x102)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Text gives the cell's displayed, formatted text. Value2 reads and writes the underlying
        /// value without Excel's currency and date conversion.
        /// </summary>
        [DispId(0x8a)]
        object Text
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8a)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(0x56c)]
        object Value2
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x56c)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x56c)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// TypeIdentifier, with a scope GUID and a type name, matches this enum to Excel's own by
    /// identity. The numeric values, listed out of order here, are what cross the COM boundary, so
    /// they must stay as declared.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlMSDOS = 3,
        xlWindows = 2
    }
}
