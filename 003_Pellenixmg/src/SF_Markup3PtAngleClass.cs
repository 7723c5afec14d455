/*
 * Binds a COM component into managed code: every member is an extern call that the runtime
 * forwards to the component named by the class's Guid, so no state or logic lives on the managed
 * side. Members with a DispId form the late-bound surface for setting three points, colour, text,
 * visibility and a reference frame, for round-tripping XML and for reading an angle result.
 * Members without one cover parsing, drawing, editing, and mouse, key and pick notifications. Any
 * state these calls share, and any order they expect, is kept inside the component, not in this
 * declaration.
 */
namespace Pellenix.mg {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and the Guid, `new SF_Markup3PtAngleClass()` creates the COM object through
    /// the COM runtime instead of running a managed constructor. ClassInterfaceType.None means no
    /// extra class interface is generated, so COM clients see only the listed interfaces, and
    /// FCanCreate marks the coclass as creatable.
    /// </summary>
    [Guid("5A14C8D3-9A68-425B-9A42-65CBA91E1E99"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SF_Markup3PtAngleClass : ISF_Markup3PtAngle, SF_Markup3PtAngle, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink {
    
        /// <summary>
        /// A parameterless GetType returning string hides object.GetType for references typed as
        /// this class, so such a call yields the component's BSTR text. A call through an object
        /// reference still returns System.Type.
        /// </summary>
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern String GetType();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPosition(double x, double y, double z);

        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void loadXML([In, MarshalAs(UnmanagedType.BStr)] String xmlText);

        /// <summary>
        /// DispIds mix hex and decimal: 0x79 is 121, right after loadXML at 120, 0x84 to 0x86 are
        /// 132 to 134, and 0xca to 0xcc are 202 to 204. A new member needs an id not already used
        /// here, since IDispatch resolves calls by these numbers.
        /// </summary>
        [DispId(0x79)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern String GetXML();

        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColor(double r, double g, double b);

        /// <summary>
        /// String arguments marked BStr are converted to COM BSTRs for the call and released by the
        /// marshaler afterwards, and a null string is passed as a null BSTR.
        /// </summary>
        [DispId(0x84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXText([In, MarshalAs(UnmanagedType.BStr)] String text);

        [DispId(0x85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String GetXText();

        [DispId(0x86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] String face, int size, [In, MarshalAs(UnmanagedType.BStr)] string style);

        /// <summary>
        /// Each point setter takes its coordinates as three doubles by value, so the caller's
        /// variables are not shared with the component after the call.
        /// </summary>
        [DispId(0xca)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstPoint(double x, double y, double z);

        [DispId(0xcb)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSecondPoint(double x, double y, double z);

        [DispId(0xcc)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVertexPoint(double x, double y, double z);

        /// <summary>
        /// 0x12c and 0x12d are 300 and 301, so the flip setter and getter sit next to each other.
        /// Bool parameters and results here carry no MarshalAs, so they use COM interop's default
        /// VARIANT_BOOL form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12c)]
        public virtual extern void SetFlipAngle(bool value);

        [DispId(0x12d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetFlipAngle();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(400)]
        public virtual extern int GetSystemID();

        [DispId(0x191)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();

        [DispId(0x19f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVisible(bool flag);

        [DispId(0x1a0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetVisible();

        /// <summary>
        /// The frame is marshaled as IDispatch, so the object passed must expose IDispatch to COM.
        /// The bool result comes straight from the component, and nothing here checks it.
        /// </summary>
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetReferenceFrame([MarshalAs(UnmanagedType.IDispatch), In] object id);

        /// <summary>
        /// The frame comes back as an IDispatch surfaced as object, so callers must cast it or use
        /// late binding (dynamic) to call into it.
        /// </summary>
        [DispId(0x1c7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(460)]
        public virtual extern double ComputeAngle();

        [DispId(470)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXLine([In, MarshalAs(UnmanagedType.BStr)] String text);

        [DispId(0x1d7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String GetXLine();

        /// <summary>
        /// The two nodes are passed as IXMLDOMNode interface pointers rather than as copied XML
        /// text, so they must be COM-visible DOM nodes. None of these declarations uses
        /// PreserveSig, so a failing HRESULT from any call arrives as a managed exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse(double t, [MarshalAs(UnmanagedType.Interface), In] IXMLDOMNode firstXmlNode, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([In, MarshalAs(UnmanagedType.BStr)] String name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([MarshalAs(UnmanagedType.Interface), In] IXMLDOMNode xmlNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();

        /// <summary>
        /// The six bounds come back through out parameters in this order: minimum x, y, z, then
        /// maximum x, y, z. A caller must supply six double variables for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag(bool df);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing(bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing(bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short type();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String TypeSTR();

        /// <summary>
        /// Init takes three objects as raw IUnknown pointers, and their kind isn't checked on the
        /// managed side. A mismatched object shows up only as whatever result or exception the
        /// component produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Init([In, MarshalAs(UnmanagedType.IUnknown)] object mg, [In, MarshalAs(UnmanagedType.IUnknown)] object xv, [In, MarshalAs(UnmanagedType.IUnknown)] object sg2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([In] int x, [In] int y);

        /// <summary>
        /// The out BSTR is allocated by the component, and the marshaler converts it to a managed
        /// string and frees it. A null BSTR becomes a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([In] int x, [In] int y, [Out, MarshalAs(UnmanagedType.BStr)] out string urlAddr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String GetUserID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern String GetXMLFragment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize([In] int x, [In] int y, [In] int w, [In] int h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([In] int x, [In] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([In] int x, [In] int y);

        /// <summary>
        /// OnMouseMoveRay takes six doubles, one group suffixed s and one suffixed d, unlike the
        /// integer x, y of OnMouseMove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay([In] double xs, [In] double ys, [In] double zs, [In] double xd, [In] double yd, [In] double zd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([In] int key);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([In] int vportID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([In] int cmdID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([In] int modID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();

        /// <summary>
        /// The markup objects for OnMarkupComplete and OnMarkupDelete are passed as IUnknown, so
        /// any COM-marshalable object can be handed in, including another instance of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);
    }
}
