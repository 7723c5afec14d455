/*
 * Declares the managed view of a COM markup that returns computed volume, surface area and
 * centre-of-mass coordinates. It also carries the placement, text and visibility members shared
 * with the other markups. The input geometry goes in as a raw IUnknown through SetNode or
 * ComputeMultiNodeProperties. Each Compute call then returns a double straight from the native
 * object, and managed code keeps no state.
 */
namespace Pellenix.mg
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These are the same dual, dispatchable flags (0x1040) as the other markup interfaces, so
    /// member order must match the native vtable. The order of attributes inside each bracket
    /// differs between members and has no effect.
    /// </summary>
    [Guid("8A2AFFE8-CF50-4D22-977D-8B51A28FDD37"), TypeLibType((short) 0x1040), ComImport]
    public interface ISF_MarkupMassProperties
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)][return: MarshalAs(UnmanagedType.BStr)]
        string GetType();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void SetPosition([In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)][return: MarshalAs(UnmanagedType.BStr)]
        string GetXML();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        void SetColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetXText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        /// <summary>
        /// IUnknown marshaling accepts any COM object, so the compiler checks nothing about the
        /// node's kind; the native side decides what it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        void SetNode([In, MarshalAs(UnmanagedType.IUnknown)] object node);
        /// <summary>
        /// PType is a plain int passed through with no range check in managed code, and GetPType
        /// reads back the value the native object holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(300)]
        void SetPType([In] int value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12d)][return: MarshalAs(UnmanagedType.I4)]
        int GetPType();
        [DispId(0x190), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.I4)]
        int GetSystemID();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x191)]
        void Delete();
        [DispId(0x19f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] bool flag);
        [DispId(0x1a0), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c2)]
        bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c7)][return: MarshalAs(UnmanagedType.IDispatch)]
        object GetReferenceFrame();
        /// <summary>
        /// R8 marks an 8-byte floating-point return; the five compute calls use consecutive DispIds
        /// from 0x1cc (460) to 0x1d0 (464).
        /// </summary>
        [DispId(0x1cc), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.R8)]
        double ComputeVolume();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1cd)][return: MarshalAs(UnmanagedType.R8)]
        double ComputeSurfaceArea();
        /// <summary>
        /// Without an R8 return attribute a double still marshals as a double, so this matches its
        /// Y and Z siblings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1ce)]
        double ComputeCenterofMassX();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1cf)][return: MarshalAs(UnmanagedType.R8)]
        double ComputeCenterofMassY();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d0)][return: MarshalAs(UnmanagedType.R8)]
        double ComputeCenterofMassZ();
        /// <summary>
        /// The XLine DispIds 0x1d6 and 0x1d7 (470 and 471) skip 465 to 469, so late binding by
        /// number must use these exact values.
        /// </summary>
        [DispId(0x1d6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(0x1d7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetXLine();
        /// <summary>
        /// The node is passed as an IUnknown, the same way SetNode takes it.
        /// </summary>
        [DispId(0x1d8), MethodImpl(MethodImplOptions.InternalCall)]
        void ComputeMultiNodeProperties([In, MarshalAs(UnmanagedType.IUnknown)] object node);
    }
}
