/*
 * Wraps a registered COM coclass so managed code can create it and call into it. No method has a
 * body of its own: the runtime supplies each one and forwards the call to the native object,
 * marshalling arguments and results on the way. The members cover a markup's position, color,
 * text, XML, visibility and reference frame, plus volume, surface-area and center-of-mass queries.
 * They also cover drawing, hit testing, and handlers for mouse, key, pick, viewport and markup
 * events. The class declares no fields, so all state lives in the native object behind it.
 */
namespace Pellenix.mg {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating an instance with new calls CoCreateInstance for the GUID below, which fails unless
    /// that class is registered. ClassInterfaceType.None means no class interface is generated, so
    /// COM callers reach it only through the listed interfaces. The parameterless GetType declared
    /// first has the same signature as Object.GetType and hides it. Through a reference typed as
    /// this class, GetType returns the native string; through an object reference, it still returns
    /// System.Type.
    /// </summary>
    [ComImport]
    [Guid("54CDE5CB-212C-4163-A476-AF5D261A399E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SF_MarkupMassPropertiesClass : ISF_MarkupMassProperties, SF_MarkupMassProperties, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
        /// <summary>
        /// InternalCall with the Runtime code type means the runtime provides the body and relays
        /// the call to the native object; the three doubles pass by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(110)]
        public virtual extern void SetPosition([In] double x, [In] double y, [In] double z);
        /// <summary>
        /// loadXML and GetXML sit on adjacent dispatch ids, 120 and 0x79 = 121; the text crosses as
        /// a BSTR in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(120)]
        public virtual extern void loadXML([In, MarshalAs(UnmanagedType.BStr)] string xmlText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x79)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXML();
        /// <summary>
        /// Nothing on the managed side clamps r, g or b, so any double reaches the native object
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(130)]
        public virtual extern void SetColor([In] double r, [In] double g, [In] double b);
        /// <summary>
        /// Setters and getters take consecutive dispatch ids: 0x84 = 132 here, 0x85 = 133 for
        /// GetXText and 0x86 = 134 for SetXTextFont. These numbers must keep matching the native
        /// type library, because callers that invoke by dispatch id find methods by number, not by
        /// name.
        /// </summary>
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetXText([In, MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXText();
        /// <summary>
        /// Face and style are marshalled as BSTRs and size as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)]
        public virtual extern void SetXTextFont([In, MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In, MarshalAs(UnmanagedType.BStr)] string style);
        /// <summary>
        /// Any managed object may be passed; the runtime hands the native side an IUnknown pointer
        /// for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        public virtual extern void SetNode([In, MarshalAs(UnmanagedType.IUnknown)] object node);
        /// <summary>
        /// SetPType and GetPType pair as 300 and 0x12d = 301.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)]
        public virtual extern void SetPType([In] int value);
        [DispId(0x12d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPType();
        /// <summary>
        /// GetSystemID and Delete pair as 400 and 0x191 = 401.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(400)]
        public virtual extern int GetSystemID();
        [DispId(0x191), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        /// <summary>
        /// SetVisible and GetVisible pair as 0x19f = 415 and 0x1a0 = 416.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19f)]
        public virtual extern void SetVisible([In] bool flag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a0)]
        public virtual extern bool GetVisible();
        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, and the bool result is the native
        /// method's answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(450)]
        public virtual extern bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
        /// <summary>
        /// The returned IDispatch arrives as a plain object wrapping the native pointer; cast it to
        /// a known interface to call it early-bound.
        /// </summary>
        [DispId(455), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();
        /// <summary>
        /// ComputeVolume through ComputeCenterofMassZ form one run of dispatch ids, 460 to 0x1d0 =
        /// 464.
        /// </summary>
        [DispId(460), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double ComputeVolume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1cd)]
        public virtual extern double ComputeSurfaceArea();
        /// <summary>
        /// The center of mass comes back one coordinate per call, so a full point takes three
        /// separate calls into the native object, X, Y and Z in turn.
        /// </summary>
        [DispId(0x1ce), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double ComputeCenterofMassX();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1cf)]
        public virtual extern double ComputeCenterofMassY();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d0)]
        public virtual extern double ComputeCenterofMassZ();
        /// <summary>
        /// SetXLine and GetXLine pair as 470 and 0x1d7 = 471.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(470)]
        public virtual extern void SetXLine([In, MarshalAs(UnmanagedType.BStr)] string text);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXLine();
        /// <summary>
        /// Returns nothing; the node goes across as IUnknown under dispatch id 0x1d8 = 472.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d8)]
        public virtual extern void ComputeMultiNodeProperties([In, MarshalAs(UnmanagedType.IUnknown)] object node);
        /// <summary>
        /// No method from here to the end carries a DispId attribute. Both XML nodes pass straight
        /// through as IXMLDOMNode interface pointers, alongside the double t.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool xmlMixParse([In] double t, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        /// <summary>
        /// The name crosses as a BSTR and an int comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetUserID([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetID();
        /// <summary>
        /// xmlParse takes a single IXMLDOMNode, whereas xmlMixParse above takes two nodes plus a
        /// double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool xmlParse([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetEditing();
        /// <summary>
        /// All six bounds flow out only, minima first and maxima after, so a caller declares six
        /// double variables and reads them after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Update();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetDeleteFlag();
        /// <summary>
        /// GetDeleteFlag and SetDeletedFlag are the read and write sides of one bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDeletedFlag([In] bool df);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoMouseEditing([In] bool inEditFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoEditing([In] bool inEditFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StopAutocomplete();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartAutocomplete();
        /// <summary>
        /// type returns a short code and TypeSTR a BSTR, separate from the string returned by
        /// GetType at the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short type();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TypeSTR();
        /// <summary>
        /// Each of the three arguments is marshalled as IUnknown; the bool result reports the
        /// native outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Init([In, MarshalAs(UnmanagedType.IUnknown)] object mg, [In, MarshalAs(UnmanagedType.IUnknown)] object xv, [In, MarshalAs(UnmanagedType.IUnknown)] object sg2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckComplete();
        /// <summary>
        /// Takes the forceDrawing flag and an integer rectangle given as x, y, w and h.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);
        /// <summary>
        /// Hit tests an integer point and answers with a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckCoordinates([In] int x, [In] int y);
        /// <summary>
        /// Besides the bool, the native side returns a BSTR through urlAddr, which the marshaller
        /// copies into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckCoordLink([In] int x, [In] int y, [Out, MarshalAs(UnmanagedType.BStr)] out string urlAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPositionLock();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUserID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetStayFront();
        /// <summary>
        /// Each mouse handler from here on takes integer x, y coordinates and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnLButtonDblClk([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnSize([In] int x, [In] int y, [In] int w, [In] int h);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnRButtonUp([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnRButtonDown([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnLButtonUp([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnLButtonDown([In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnMouseMove([In] int x, [In] int y);
        /// <summary>
        /// Unlike the other mouse handlers, this one takes two double triples, xs, ys, zs and xd,
        /// yd, zd, rather than integer coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnMouseMoveRay([In] double xs, [In] double ys, [In] double zs, [In] double xd, [In] double yd, [In] double zd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnKey([In] int key);
        /// <summary>
        /// OnRPick and OnPick each take one int id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnRPick([In] int id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnPick([In] int id);
        /// <summary>
        /// The viewport, command and imported-model handlers each receive a single int identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnViewportActiveChanged([In] int vportID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnUserDefinedCmd([In] int cmdID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnImportModelCompleted([In] int modID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnControlInitialized();
        /// <summary>
        /// The markup and deletion handlers receive the markup object as IUnknown and return a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnMarkupComplete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnMarkupDelete([In, MarshalAs(UnmanagedType.IUnknown)] object mk);
    }
}
