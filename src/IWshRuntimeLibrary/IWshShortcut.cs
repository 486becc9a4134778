/*
 * Declares the COM interface of a Windows Script Host shortcut object, so managed code can read
 * the shortcut's full path, read or set its target, working directory and icon, and write it out
 * with Save. Each string crosses the COM boundary as a BSTR, and each member is reached through
 * the DispId it carries. TypeIdentifier lets this local declaration match the same interface
 * declared in other assemblies by its GUID.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Reflection;

    /// <summary>
    /// DefaultMember makes FullName the value a late-bound caller gets when it reads the object
    /// itself; FullName has only a getter, so it is read-only here.
    /// </summary>
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), DefaultMember("FullName")]
    [ComImport, TypeIdentifier()]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x3eb)]
        string IconLocation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3eb)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x3eb)]
            set;
        }

        [DispId(0x3ed)]
        string TargetPath {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ed)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x3ed)]
            set;
        }

        [DispId(0x3ef)]
        string WorkingDirectory {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3ef)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x3ef)]
            set;
        }

        /// <summary>
        /// Changes made through the setters reach the shortcut file on disk only when Save is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x07d1)]
        void Save();
    }
}
