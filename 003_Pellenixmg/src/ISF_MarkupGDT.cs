/*
 * Declares the managed view of a COM markup object. .NET code uses it to place the markup, style
 * its text, fill a table of rows, and set its leader and plane. Every call crosses into the native
 * object, and the interface holds no state of its own. Rows are added with AddRow, and each row
 * accessor reads or writes one column of the row chosen by an integer rowIndex. Placement, colour,
 * visibility and reference frame are set through members that other markup interfaces also
 * declare.
 */
namespace Pellenix.mg
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1040 combines FDual (0x40) and FDispatchable (0x1000), so the object can be
    /// called through its vtable or late-bound through IDispatch using the DispIds below. For
    /// vtable calls, the declaration order here must match the native slot order, so reordering or
    /// inserting members sends calls to the wrong method.
    /// </summary>
    [Guid("8ADECD30-B290-41CE-AEDC-F41EE4F7BF44"), ComImport, TypeLibType((short) 0x1040)]
    public interface ISF_MarkupGDT
    {
        /// <summary>
        /// Through an ISF_MarkupGDT reference, lookup finds this GetType instead of object.GetType,
        /// and it returns a string from the native object rather than a System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)][return: MarshalAs(UnmanagedType.BStr)]
        string GetType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void SetPosition([In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        /// <summary>
        /// DispIds mix hex and decimal: 0x79 is 121, one after loadXML's 120, and 0x84 to 0x86 are
        /// 132 to 134.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)][return: MarshalAs(UnmanagedType.BStr)]
        string GetXML();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        void SetColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)][return: MarshalAs(UnmanagedType.BStr)]
        string GetXText();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
        void SetPoint([In] double x, [In] double y, [In] double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x190)][return: MarshalAs(UnmanagedType.I4)]
        int GetSystemID();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x191)]
        void Delete();
        /// <summary>
        /// A bool with no MarshalAs crosses a COM interface as VARIANT_BOOL, which is two bytes
        /// with true as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19f)]
        void SetVisible([In] bool flag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a0)]
        bool GetVisible();
        /// <summary>
        /// The frame crosses as an IDispatch pointer, so the argument must be a COM object that
        /// exposes IDispatch; GetReferenceFrame returns an object of that same kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c2)]
        bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c7)][return: MarshalAs(UnmanagedType.IDispatch)]
        object GetReferenceFrame();
        /// <summary>
        /// Rows are appended one call at a time, and the row accessors below each take an int
        /// rowIndex; which indexes are valid is decided by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1cd)]
        int AddRow();
        /// <summary>
        /// Each SpecialName get_/set_ pair shares one DispId, so late-bound callers see a single
        /// indexed property keyed by rowIndex, read by property-get and written by property-put.
        /// For vtable calls the getter's slot precedes the setter's, so keep every pair in this
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1cf)][return: ComAliasName("Pellenix.mg.GDTVALUEType")]
        GDTVALUEType get_ValueType([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1cf)]
        void set_ValueType([In] int rowIndex, [In, ComAliasName("Pellenix.mg.GDTVALUEType")] GDTVALUEType flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d0)][return: ComAliasName("Pellenix.mg.GDTModifierType")]
        GDTModifierType get_Modifier([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d0)]
        void set_Modifier([In] int rowIndex, [In, ComAliasName("Pellenix.mg.GDTModifierType")] GDTModifierType flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d1)][return: MarshalAs(UnmanagedType.BStr)]
        string get_value([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d1)]
        void set_value([In] int rowIndex, [In, MarshalAs(UnmanagedType.BStr)] string flag);
        /// <summary>
        /// The primary, secondary and tertiary references each pair a datum string with a
        /// GDTModifierType, which gives three independent column pairs per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d2)][return: MarshalAs(UnmanagedType.BStr)]
        string get_PrimaryRefDatum([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d2)]
        void set_PrimaryRefDatum([In] int rowIndex, [In, MarshalAs(UnmanagedType.BStr)] string flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d3)][return: ComAliasName("Pellenix.mg.GDTModifierType")]
        GDTModifierType get_PrimaryRefMod([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d3)]
        void set_PrimaryRefMod([In] int rowIndex, [In, ComAliasName("Pellenix.mg.GDTModifierType")] GDTModifierType flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d4)][return: MarshalAs(UnmanagedType.BStr)]
        string get_SecondaryRefDatum([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d4)]
        void set_SecondaryRefDatum([In] int rowIndex, [In, MarshalAs(UnmanagedType.BStr)] string flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d5)][return: ComAliasName("Pellenix.mg.GDTModifierType")]
        GDTModifierType get_SecondaryRefMod([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d5)]
        void set_SecondaryRefMod([In] int rowIndex, [In, ComAliasName("Pellenix.mg.GDTModifierType")] GDTModifierType flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d6)][return: MarshalAs(UnmanagedType.BStr)]
        string get_TertiaryRefDatum([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d6)]
        void set_TertiaryRefDatum([In] int rowIndex, [In, MarshalAs(UnmanagedType.BStr)] string flag);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d7)][return: ComAliasName("Pellenix.mg.GDTModifierType")]
        GDTModifierType get_TertiaryRefMod([In] int rowIndex);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d7)]
        void set_TertiaryRefMod([In] int rowIndex, [In, ComAliasName("Pellenix.mg.GDTModifierType")] GDTModifierType flag);
        /// <summary>
        /// coords is passed by reference to a single double, so callers pass the first element of a
        /// contiguous array (ref arr[0]) and the native side reads onward from that address.
        /// numPoints counts points, not doubles, so the array must hold everything the native side
        /// reads for that many points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d8)]
        void SetLeaderCoords([In] int numPoints, [In] ref double coords);
        /// <summary>
        /// ValueRTF has no getter in this interface, unlike the other row properties, so the text
        /// set here cannot be read back through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1d9)]
        void set_ValueRTF([In] int rowIndex, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// rowIndex picks the row and referenceIndex picks one of that row's references, so both
        /// indexes must be in range for the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1da)]
        void SetRTFRefDatum([In] int rowIndex, [In] int referenceIndex, [In, MarshalAs(UnmanagedType.BStr)] string text);
        /// <summary>
        /// The base point and the up direction arrive as six separate doubles rather than as arrays
        /// or structures.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1db)]
        void SetPlane([In] double baseX, [In] double baseY, [In] double baseZ, [In] double upX, [In] double upY, [In] double upZ);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1dc)]
        void DisplayIn3D([In] bool flag);
    }
}
