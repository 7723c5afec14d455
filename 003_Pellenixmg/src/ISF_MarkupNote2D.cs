/*
 * Declares the managed view of a COM note markup with a two-dimensional position, colour, text and
 * font, visibility, a reference frame, and its state as XML through loadXML and GetXML. The
 * runtime wraps the native object and forwards each call. A ComImport interface with no
 * InterfaceType attribute defaults to dual, so calls bind through the vtable in declaration order
 * and the DispIds serve late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Pellenix.mg
{
    /// <summary>
    /// Members must keep this order and their signatures, because dual binding maps each one to a
    /// fixed vtable slot; moving one would call the wrong native method.
    /// </summary>
    [ComImport, Guid("CFD7DF8D-56BC-4BF3-A2C2-2EED2A8B88ED"), TypeLibType((short) 4160)]
    public interface ISF_MarkupNote2D
    {
        /// <summary>
        /// Called through an ISF_MarkupNote2D reference, this reaches the COM method and returns a
        /// BSTR converted to a string, not System.Object.GetType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void SetPosition([In] double x, [In] double y);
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
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)]
        void SetText([In, MarshalAs(UnmanagedType.BStr)] string labelText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
        int GetSystemID();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x191)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19f)]
        void SetVisible([In] bool flag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a0)]
        bool GetVisible();
        /// <summary>
        /// The frame crosses as an IDispatch pointer, so the argument must be a COM object exposing
        /// IDispatch; the bool result comes back as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(450)]
        bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetReferenceFrame();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(460)]
        void SetTemporaryText([In, MarshalAs(UnmanagedType.BStr)] string tmpText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(470)]
        void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXLine();
    }
}
