/*
 * Interop layout for per-file icon data. Both strings marshal as inline fixed buffers of 260 and
 * 80 characters.
 */
using System;
using System.Runtime.InteropServices;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Structure for getting icon to list
    /// </summary>
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
