/*
 * Exposes a native markup object to .NET code as a COM class. Constructing SF_MarkupDatumClass
 * asks COM to create the object registered under the class's GUID. Every member is an extern stub
 * that the runtime forwards to that object, with no managed body. The class implements six
 * interfaces, so one instance serves both as a markup datum and as a sink for the On... event
 * handlers. The datum side covers position, colour, text, visibility and XML. No state is kept on
 * the managed side: values live in the native object and are read back through its getters.
 */
namespace Pellenix.mg {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport and this Guid, a new expression runs COM activation for that class ID
    /// instead of a managed constructor, and throws a COMException if the class is not registered.
    /// ClassInterfaceType.None means COM clients see only the listed interfaces, with no generated
    /// class interface.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B08D0EB0-1774-4C19-902F-84661EB78760")]
    [TypeLibType(2)]
    public class SF_MarkupDatumClass : ISF_MarkupDatum, SF_MarkupDatum, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink, ISF_MarkupObj {

        /// <summary>
        /// Declared without new, this hides object.GetType for callers holding a
        /// SF_MarkupDatumClass reference: such a call returns a string from the native object. A
        /// call made through an object reference still yields the System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void SetPosition([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// The text crosses as a BSTR, so a null string reaches native code as a null BSTR rather
        /// than an empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void loadXML([In] [MarshalAs(UnmanagedType.BStr)] string xmlText);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXML();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern void SetColor([In] double r, [In] double g, [In] double b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void SetXText([In] [MarshalAs(UnmanagedType.BStr)] string text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXText();

        /// <summary>
        /// Face and style travel as BSTRs and size as a 32-bit int; which style strings are
        /// honoured is decided by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern void SetXTextFont([In] [MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In] [MarshalAs(UnmanagedType.BStr)] string style);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        public virtual extern void SetPoint([In] double x, [In] double y, [In] double z);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(400)]
        public virtual extern int GetSystemID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        public virtual extern void Delete();

        /// <summary>
        /// bool parameters and results on these COM methods marshal as VARIANT_BOOL by default:
        /// true goes out as -1, and any nonzero value coming back converts to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(415)]
        public virtual extern void SetVisible([In] bool flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(416)]
        public virtual extern bool GetVisible();

        /// <summary>
        /// The frame object is passed as an IDispatch pointer. A managed object gets a COM-callable
        /// wrapper for the call, and null arrives as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(450)]
        public virtual extern bool SetReferenceFrame([In] [MarshalAs(UnmanagedType.IDispatch)] object id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(455)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();

        /// <summary>
        /// coords is passed by reference, so native code receives the address of that one double.
        /// Passing the first element of an array hands over where the values start, and numPoints
        /// is the only count the native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(464)]
        public virtual extern void SetLeaderCoords([In] int numPoints, [In] ref double coords);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(465)]
        public virtual extern void SetPlane([In] double baseX, [In] double baseY, [In] double baseZ, [In] double upX, [In] double upY, [In] double upZ);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(466)]
        public virtual extern void DisplayIn3D([In] bool flag);

        /// <summary>
        /// Both nodes cross as DOM interface pointers rather than as XML text, alongside the double
        /// t.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse([In] double t, [In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();

        /// <summary>
        /// All six values come back through out parameters, ordered as minimum x, y, z and then
        /// maximum x, y, z, so a caller must supply six variables even to read one axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([In] bool df);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([In] bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([In] bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();

        /// <summary>
        /// This returns a short code and TypeSTR below returns a string; neither is a System.Type,
        /// and both sit beside the GetType method above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short type();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TypeSTR();

        /// <summary>
        /// Each argument is passed as a bare IUnknown pointer, so the marshaler does not check
        /// which interfaces the three objects support.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Init([In] [MarshalAs(UnmanagedType.IUnknown)] object mg, [In] [MarshalAs(UnmanagedType.IUnknown)] object xv, [In] [MarshalAs(UnmanagedType.IUnknown)] object sg2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([In] int x, [In] int y);

        /// <summary>
        /// urlAddr is an out BSTR: the marshaler turns the returned BSTR into a managed string and
        /// frees the native copy, giving null if native code leaves it null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string urlAddr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUserID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();

        /// <summary>
        /// The button and move handlers below take window coordinates as ints and return the native
        /// object's bool; OnSize also takes a width and height.
        /// </summary>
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
        /// Unlike the integer handlers, this takes two triples of doubles, xs to zs and xd to zd,
        /// instead of window coordinates.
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
        /// The markup objects in this handler and in OnMarkupDelete arrive as bare IUnknown
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([In] [MarshalAs(UnmanagedType.IUnknown)] object mk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([In] [MarshalAs(UnmanagedType.IUnknown)] object mk);

        /// <summary>
        /// Implemented explicitly, so id is reachable only through an ISF_MarkupObj reference, as
        /// in ((ISF_MarkupObj)obj).id. GetID above is the public member that returns an int.
        /// </summary>
        extern int ISF_MarkupObj.id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
