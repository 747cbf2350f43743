using System;
using System.Runtime.InteropServices;

namespace wizard.@unmanaged
{
    /// <summary>
    /// Callback signature for the browse dialog; the delegate must stay referenced while the dialog
    /// is open.
    /// </summary>
    internal delegate int BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

    /// <summary>
    /// Field order and layout must mirror the native BROWSEINFO struct, because it is marshalled
    /// sequentially.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct BrowseInfo
    {
        public IntPtr hwndOwner;
        public IntPtr pidlRoot;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string displayname;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string title;
        /// <summary>
        /// Holds a combination of BrowseFlags values.
        /// </summary>
        public int flags;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public BrowseCallBackProc callback;
        public IntPtr lparam;
        public int image;
    }

    /// <summary>
    /// The GUID is IID_IMalloc. The method order below must match the native vtable exactly, so
    /// keep it unchanged.
    /// </summary>
    [Guid("00000002-0000-0000-C000-000000000046"), ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMalloc
    {
        // Allocates a block of memory.
        [PreserveSig]
        IntPtr Alloc(IntPtr cb);

        // Reallocates a block of previously allocated memory.
        [PreserveSig]
        IntPtr Realloc(IntPtr pv, IntPtr cb);

        // Frees a previously allocated block of memory.
        [PreserveSig]
        void Free(IntPtr pv);

        // Gets the size of a previously allocated block of memory.
        [PreserveSig]
        IntPtr GetSize(IntPtr pv);

        // Determines whether this allocator was used to allocate the specified block of memory.
        [PreserveSig]
        int DidAlloc(IntPtr pv);

        // Minimizes the heap as much as possible by releasing unused memory to the operating system.
        [PreserveSig]
        void HeapMinimize();
    }
}
