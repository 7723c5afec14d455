/*
 * Wraps an externally registered COM object as a .NET class so managed code can drive a two-point
 * angle markup through it. Every member is an extern declaration with no managed body, so each
 * call is forwarded to the native object. The members fall into a few groups: accessors for
 * points, direction, flip state, reference frame and visibility; XML load and save; drawing and
 * hit tests; and On* callbacks that satisfy the two event sink interfaces. Strings cross the
 * boundary as BSTRs, and object arguments cross as IUnknown, IDispatch or interface pointers.
 */
namespace Pellenix.mg
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes `new SF_Markup2PtDraftAngleClass()` activate the COM class
    /// registered under that CLSID. ClassInterface((short) 0) is ClassInterfaceType.None, so no
    /// class interface is generated and callers reach the members through the implemented
    /// interfaces. TypeLibType((short) 2) is TypeLibTypeFlags.FCanCreate.
    /// </summary>
    [TypeLibType((short) 2), Guid("0990879F-B3A1-4926-91F6-89277C53E8A7"), ClassInterface((short) 0), ComImport]
    public class SF_Markup2PtDraftAngleClass : ISF_Markup2PtDraftAngle, SF_Markup2PtDraftAngle, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink
    {
        /// <summary>
        /// InternalCall on an extern member lets the runtime's COM call path supply the body.
        /// DispId 0x1cc is 460, the member number used by late-bound IDispatch callers. Members
        /// without a DispId carry no explicit number in this class.
        /// </summary>
        [DispId(0x1cc), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double ComputeAngle();
        /// <summary>
        /// A bool in a COM method signature is marshalled as VARIANT_BOOL by default, both for
        /// return values like this one and for parameters such as the flag in GoEditing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();
        /// <summary>
        /// The marshaller converts the returned BSTR into a managed string and frees the native
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUserID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([In] bool inEditFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([In] bool inEditFlag);
        /// <summary>
        /// Each argument is passed as a raw IUnknown pointer, so the managed side performs no type
        /// check. Any COM-callable object is accepted here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Init([In, MarshalAs(UnmanagedType.IUnknown)] object mg, [In, MarshalAs(UnmanagedType.IUnknown)] object xv, [In, MarshalAs(UnmanagedType.IUnknown)] object sg2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short type();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Update();
        [DispId(0x19a), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDirection();
        /// <summary>
        /// DispId 0xcc is 204, which follows SetFirstPoint at 202 and SetSecondPoint at 203.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDirection([In, MarshalAs(UnmanagedType.BStr)] string type);
        /// <summary>
        /// GetFlipAngle is 0x12d (301) and SetFlipAngle is 0x12c (300), so the getter and setter
        /// sit on consecutive dispatch IDs.
        /// </summary>
        [DispId(0x12d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetFlipAngle();
        /// <summary>
        /// The returned IDispatch pointer is wrapped as a plain object that supports late binding.
        /// SetReferenceFrame accepts the same kind of object.
        /// </summary>
        [DispId(0x1c7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();
        /// <summary>
        /// This method hides Object.GetType. Calling it on a reference typed as this class returns
        /// a BSTR-backed string, while calling it through an object-typed reference still returns
        /// the System.Type.
        /// </summary>
        [DispId(0x64), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
        [DispId(0x190), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSystemID();
        [DispId(0x1d7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXLine();
        /// <summary>
        /// GetXML is 0x79 (121), directly after loadXML at 0x78 (120).
        /// </summary>
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXML();
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXText();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();
        /// <summary>
        /// The six out values are filled in parameter order, minimum x, y and z first and then
        /// maximum x, y and z. The caller needs no initial values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        /// <summary>
        /// The four ints are passed by value as a screen rectangle, together with a flag named
        /// forceDrawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();
        [DispId(0x191), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([In] bool df);
        /// <summary>
        /// Each point takes three doubles, and SetSecondPoint uses the same layout.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstPoint([In] double x, [In] double y, [In] double z);
        [DispId(0x12c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFlipAngle([In] bool value);
        [DispId(0x1c2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        [DispId(0x78), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([In, MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(0x19f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVisible([In] bool flag);
        /// <summary>
        /// SetVisible is 0x19f (415) and GetVisible is 0x1a0 (416).
        /// </summary>
        [DispId(0x1a0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetVisible();
        /// <summary>
        /// SetXLine is 0x1d6 (470) and GetXLine is 0x1d7 (471).
        /// </summary>
        [DispId(0x1d6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        /// <summary>
        /// This DispId is written in decimal: 130 is 0x82, just below the XText group at 0x84
        /// through 0x86.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([In] int x, [In] int y);
        /// <summary>
        /// The out BSTR is allocated by the native side, converted to a managed string and then
        /// freed by the marshaller, so the caller never handles the native buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string urlAddr);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSecondPoint([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// SetXText is 0x84 (132), GetXText is 0x85 (133) and SetXTextFont is 0x86 (134).
        /// </summary>
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TypeSTR();
        [DispId(0x6e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPosition([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// The IXMLDOMNode is marshalled as an interface pointer rather than as IDispatch, so the
        /// native side receives that interface directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        /// <summary>
        /// The three arguments are a double and two separate IXMLDOMNode interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse([In] double t, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        /// <summary>
        /// The On* members from here to the end implement the event sink interfaces. Each receives
        /// pixel coordinates, sizes or integer IDs by value and returns a bool from the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([In] int modID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([In] int key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([In] int x, [In] int y);
        /// <summary>
        /// The markup object arrives as an untyped IUnknown, the same way Init receives its
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([In] int x, [In] int y);
        /// <summary>
        /// Unlike the int-based mouse handlers, this one takes six doubles, ordered as the xs, ys,
        /// zs group followed by the xd, yd, zd group.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay([In] double xs, [In] double ys, [In] double zs, [In] double xd, [In] double yd, [In] double zd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize([In] int x, [In] int y, [In] int w, [In] int h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([In] int cmdID);
        /// <summary>
        /// This is the last sink callback; the viewport is identified only by an int passed by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([In] int vportID);
    }
}
