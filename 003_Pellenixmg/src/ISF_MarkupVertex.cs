/*
 * Declares the managed view of a COM markup vertex, the three-dimensional counterpart of
 * ISF_MarkupNote2D. It has the same colour, text, XML, visibility and reference-frame calls, plus
 * SetPoint and a SetPosition that takes x, y and z.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Pellenix.mg
{
    /// <summary>
    /// As a dual ComImport interface bound by vtable position, its member order must match the
    /// native layout, so it cannot be rearranged to line up with ISF_MarkupNote2D, even where the
    /// DispIds agree.
    /// </summary>
    [ComImport, Guid("8CAA2BC8-CCBD-439E-8926-77A1F5142E7C"), TypeLibType((short) 4160)]
    public interface ISF_MarkupVertex
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void SetPosition([In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXML();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        void SetColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
        void SetPoint([In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
        int GetSystemID();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x191)]
        void Delete();
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL, the default bool marshaling for COM interop methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19f)]
        void SetVisible([In] bool flag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a0)]
        bool GetVisible();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
        bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetReferenceFrame();
        /// <summary>
        /// 0x1d6 equals 470, the same DispId that SetXLine carries in ISF_MarkupNote2D, so
        /// late-bound callers reach both through one id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d6)]
        void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXLine();
    }
}
