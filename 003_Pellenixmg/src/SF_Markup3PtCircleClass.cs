/*
 * Exposes a COM markup object with three settable 3D points, a computed radius, position, color,
 * text, visibility, XML load and save, drawing, hit tests and input handlers to managed code.
 * Every member is an extern InternalCall with no managed body, so each call is forwarded by the
 * runtime to the COM component, and all state lives on the COM side because the class declares no
 * fields. An instance is made with new, which activates the component by the GUID on the class.
 * Arguments cross the boundary by position and marshaling attribute, so each signature must stay
 * exactly as the component defines it.
 */
namespace Pellenix.mg
{
    /// <summary>
    /// The GUID is the class ID used when new SF_Markup3PtCircleClass() activates the component, so
    /// altering it makes construction fail or produce a different class; activation needs the
    /// component registered, otherwise a COMException is thrown. ClassInterfaceType.None means no
    /// class interface is generated, so COM clients reach these members through the five
    /// implemented interfaces. Each public extern below implements the matching member of one of
    /// those interfaces by name and signature, so renaming one or changing its parameters breaks
    /// that implementation.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("85506F48-62A2-402A-BD2D-9D6AA819FEE0"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SF_Markup3PtCircleClass : ISF_Markup3PtCircle, SF_Markup3PtCircle, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink
    {
        /// <summary>
        /// Hides object.GetType with a call that returns a BSTR. Through a variable typed as this
        /// class, GetType() yields the component's string. The same instance seen as object still
        /// returns its System.Type. The marshaler turns the returned BSTR into a managed string and
        /// frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(101)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetType();
        /// <summary>
        /// The DispId values record each member's dispatch ID in the component's type library: 101
        /// here for GetType, 110 for SetPosition, 120 and 121 for the XML pair, and so on.
        /// Late-bound IDispatch callers name members by these numbers, so each must stay unique and
        /// equal to the component's own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(110)]
        public virtual extern void SetPosition([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y, [System.Runtime.InteropServices.In] double z);
        /// <summary>
        /// Takes whole XML text as an In BSTR, so the string is copied into the call and nothing
        /// comes back. It pairs with GetXML at 121, which returns text. xmlParse further down takes
        /// an IXMLDOMNode instead of text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(120)]
        public virtual extern void loadXML([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(121)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXML();
        /// <summary>
        /// The three channels are matched by position, so the r, g, b order here must match the
        /// component's signature. The accepted range of each double is set by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(130)]
        public virtual extern void SetColor([System.Runtime.InteropServices.In] double r, [System.Runtime.InteropServices.In] double g, [System.Runtime.InteropServices.In] double b);
        /// <summary>
        /// SetXText and GetXText form a pair at DispIds 132 and 133. A null managed string is
        /// passed as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(132)]
        public virtual extern void SetXText([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(133)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXText();
        /// <summary>
        /// Font arguments go in as face name, integer size and style string, in that order. The
        /// size units and the style words accepted are the component's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(134)]
        public virtual extern void SetXTextFont([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.In]int size, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        /// <summary>
        /// SetPoint1, SetPoint2 and SetPoint3 share one shape, an x, y, z triple of doubles, with
        /// consecutive DispIds 211, 212 and 213. Mixing up which setter gets which point still
        /// compiles, because the signatures are identical.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(211)]
        public virtual extern void SetPoint1([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y, [System.Runtime.InteropServices.In] double z);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(212)]
        public virtual extern void SetPoint2([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y, [System.Runtime.InteropServices.In] double z);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(213)]
        public virtual extern void SetPoint3([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y, [System.Runtime.InteropServices.In] double z);
        /// <summary>
        /// SetCType and GetCType store and return a plain int through DispIds 300 and 301. No
        /// managed check limits the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(300)]
        public virtual extern void SetCType([System.Runtime.InteropServices.In] int value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(301)]
        public virtual extern int GetCType();
        /// <summary>
        /// Returns an int ID through DispId 400. This is separate from GetID, which has no DispId,
        /// and from the string-based SetUserID and GetUserID below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(400)]
        public virtual extern int GetSystemID();
        /// <summary>
        /// Delete is its own call into the component. SetDeletedFlag and GetDeleteFlag below take
        /// and return a bool. The setter is spelled SetDeletedFlag and the getter GetDeleteFlag, so
        /// a search for one name misses the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(401)]
        public virtual extern void Delete();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(415)]
        public virtual extern void SetVisible([System.Runtime.InteropServices.In] bool flag);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(416)]
        public virtual extern bool GetVisible();
        /// <summary>
        /// The frame is marshaled as an IDispatch pointer, so the argument must be a COM object or
        /// a managed object exposed to COM through IDispatch. GetReferenceFrame returns such a
        /// pointer wrapped as object, and its bool result is the component's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(450)]
        public virtual extern bool SetReferenceFrame([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(455)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();
        /// <summary>
        /// Each call goes to the component for a fresh double. Nothing is cached here, because the
        /// class holds no fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(460)]
        public virtual extern double ComputeRadius();
        /// <summary>
        /// SetXLine and GetXLine are a BSTR setter and getter at DispIds 470 and 471, parallel to
        /// the XText pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(470)]
        public virtual extern void SetXLine([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(471)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXLine();
        /// <summary>
        /// From here down the members carry no DispId attribute. xmlMixParse takes a double t and
        /// then two IXMLDOMNode pointers marshaled as Interface rather than IDispatch. The two
        /// nodes are positional, so swapping the arguments passes them to the component in the
        /// other roles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse([System.Runtime.InteropServices.In]double t, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Pellenix.mg.IXMLDOMNode firstXmlNode, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Pellenix.mg.IXMLDOMNode secondXmlNode);
        /// <summary>
        /// Takes the user ID as a BSTR and returns an int. GetUserID further down reads a string
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetID();
        /// <summary>
        /// Parses from a single IXMLDOMNode and returns a bool. loadXML above takes raw text
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Pellenix.mg.IXMLDOMNode xmlNode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();
        /// <summary>
        /// All six outputs are out parameters that the component writes, in the order xmin, ymin,
        /// zmin, xmax, ymax, zmax. Callers must pass six variables, and reordering these parameters
        /// would swap which variable gets which limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([System.Runtime.InteropServices.In]bool df);
        /// <summary>
        /// GoMouseEditing and GoEditing each take one bool. GetEditing above reads an editing state
        /// back as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([System.Runtime.InteropServices.In]bool inEditFlag);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([System.Runtime.InteropServices.In]bool inEditFlag);
        /// <summary>
        /// StopAutocomplete and StartAutocomplete take nothing and each return the component's
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();
        /// <summary>
        /// Three type queries coexist: GetType, which returns a string at DispId 101, type, which
        /// returns a short, and TypeSTR, which returns a string. C# is case-sensitive, so type does
        /// not clash with GetType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short type();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string TypeSTR();
        /// <summary>
        /// The three arguments are marshaled as IUnknown and bound by position as mg, xv, sg2. Any
        /// COM-visible object can therefore be passed in each slot without a compile error, and the
        /// bool result comes from the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Init([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mg, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();
        /// <summary>
        /// Takes a bool and an int rectangle as x, y, w, h. OnSize below uses the same four ints in
        /// the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.In]bool forceDrawing, [System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y, [System.Runtime.InteropServices.In]int w, [System.Runtime.InteropServices.In]int h);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        /// <summary>
        /// urlAddr is an out BSTR. The marshaler converts whatever native string the component
        /// writes into a managed string and frees the native one. A null BSTR arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetUserID();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();
        /// <summary>
        /// GetPositionLock above and GetStayFront here each return a bool read from the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();
        /// <summary>
        /// The mouse handlers from here take integer x, y coordinates. Each returns a bool decided
        /// by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y, [System.Runtime.InteropServices.In]int w, [System.Runtime.InteropServices.In]int h);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([System.Runtime.InteropServices.In]int x, [System.Runtime.InteropServices.In]int y);
        /// <summary>
        /// Unlike the other mouse handlers, this one takes six doubles instead of two ints: xs, ys,
        /// zs followed by xd, yd, zd.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay([System.Runtime.InteropServices.In]double xs, [System.Runtime.InteropServices.In]double ys, [System.Runtime.InteropServices.In]double zs, [System.Runtime.InteropServices.In]double xd, [System.Runtime.InteropServices.In]double yd, [System.Runtime.InteropServices.In]double zd);
        /// <summary>
        /// Receives one int key code and returns the component's bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([System.Runtime.InteropServices.In] int key);
        /// <summary>
        /// OnRPick and OnPick each take an int id and return a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([System.Runtime.InteropServices.In]int id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([System.Runtime.InteropServices.In]int id);
        /// <summary>
        /// OnViewportActiveChanged, OnUserDefinedCmd and OnImportModelCompleted each receive a
        /// single int and return a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([System.Runtime.InteropServices.In]int vportID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([System.Runtime.InteropServices.In]int cmdID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([System.Runtime.InteropServices.In]int modID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();
        /// <summary>
        /// OnMarkupComplete and OnMarkupDelete take the markup as an IUnknown pointer. Any COM
        /// object, including another instance of this class, can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
    }
}
