/*
 * Declares a COM interface for a note object that carries a position, point, color, plain, RTF,
 * XML and line texts, visibility and a reference frame, so managed code can drive an object
 * supplied through COM; no behavior is implemented here.
 */
namespace Pellenix.mg
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport keeps the runtime from providing an implementation, and casting a COM object to
    /// this interface requires the object to support this GUID.
    /// </summary>
    [ComImport, Guid("5991FD1F-CF9C-4C23-BA74-A68B4C4E1ABE"), TypeLibType(0x1040)]
    public interface ISF_MarkupNote
    {
        /// <summary>
        /// On a variable typed as this interface, GetType() binds to this COM method returning a
        /// string, not to System.Object.GetType.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(100)]
        string GetType();
        [DispId(110)]
        void SetPosition([In] double x, [In] double y, [In] double z);
        [DispId(120)]
        void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXML();
        [DispId(130)]
        void SetColor([In] double r, [In] double g, [In] double b);
        [DispId(132)]
        void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(133)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXText();
        [DispId(134)]
        void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        [DispId(200)]
        void SetPoint([In] double x, [In] double y, [In] double z);
        [DispId(201)]
        void SetText([In, MarshalAs(UnmanagedType.BStr)] string labelText);
        [DispId(400)]
        int GetSystemID();
        [DispId(401)]
        void Delete();
        [DispId(410)]
        void SetWithoutPoint([In] bool v);
        [DispId(415)]
        void SetVisible([In] bool flag);
        [DispId(416)]
        bool GetVisible();
        [DispId(450)]
        bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(455)]
        object GetReferenceFrame();
        [DispId(460)]
        void SetTemporaryText([In, MarshalAs(UnmanagedType.BStr)] string tmpText);
        [DispId(461)]
        void SetRTFText([In, MarshalAs(UnmanagedType.BStr)] string rtfText);
        /// <summary>
        /// Takes two vectors as separate components, a base point or direction first and then an up
        /// direction.
        /// </summary>
        [DispId(462)]
        void SetPlane([In] double baseX, [In] double baseY, [In] double baseZ, [In] double upX, [In] double upY, [In] double upZ);
        [DispId(463)]
        void DisplayIn3D([In] bool flag);
        [DispId(470)]
        void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(471)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetXLine();
    }
}
