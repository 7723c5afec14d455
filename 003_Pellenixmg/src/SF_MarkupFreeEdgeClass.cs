/*
 * Wraps a native COM object so managed code can call it as an ordinary class. Every method is
 * declared extern with InternalCall, so the runtime's COM interop layer supplies each body and
 * forwards the call to the native object. The class declares no fields, and all state lives in the
 * native instance that construction creates. Strings cross the boundary as BSTRs, and object
 * arguments cross as IUnknown, IDispatch or interface pointers. Bounds and link text come back
 * through out parameters, and the remaining results come back as return values.
 */
namespace Pellenix.mg
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport together with the Guid makes a plain new call activate the COM class with that
    /// CLSID. ClassInterfaceType.None means no class interface is generated, so late-bound callers
    /// reach members only through the interfaces listed on the class. FCanCreate marks the class as
    /// one that clients may create.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("259D1A2A-A9AD-4CD6-A6B9-9A88310FFD77")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class SF_MarkupFreeEdgeClass : ISF_MarkupFreeEdge, SF_MarkupFreeEdge, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink
    {
        /// <summary>
        /// DispId values are the dispatch numbers that IDispatch callers use to pick a member, so
        /// they must match the native type library. If a number is changed, a late-bound call
        /// reaches a different native member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool IsComplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void SetComplete();

        /// <summary>
        /// This member hides object.GetType because it has the same name and also takes no
        /// parameters. A call made through this class type goes to COM and returns a BSTR string,
        /// so getting the CLR Type requires a cast to object first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void SetPosition([In()] double x, [In()] double y, [In()] double z);

        /// <summary>
        /// The managed string is marshaled into a BSTR for the duration of the call, and a null
        /// reference arrives on the native side as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void loadXML([In()] [MarshalAs(UnmanagedType.BStr)] string xmlText);

        /// <summary>
        /// The marshaler converts the returned BSTR into a managed string and then frees the native
        /// buffer, so callers have nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXML();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern void SetColor([In()] double r, [In()] double g, [In()] double b);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void SetXText([In()] [MarshalAs(UnmanagedType.BStr)] string text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXText();

        /// <summary>
        /// Face and style each cross as a separate BSTR, while size is passed by value as a 32-bit
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern void SetXTextFont(
            [In()] [MarshalAs(UnmanagedType.BStr)] string face, 
            [In()] int size, 
            [In()] [MarshalAs(UnmanagedType.BStr)] string style);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(400)]
        public virtual extern int GetSystemID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        public virtual extern void Delete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(415)]
        public virtual extern void SetVisible([In()] bool flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(416)]
        public virtual extern bool GetVisible();

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, and GetReferenceFrame hands one back
        /// the same way, wrapped in a runtime callable wrapper. The bool result is the native
        /// object's own answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(450)]
        public virtual extern bool SetReferenceFrame([In()] [MarshalAs(UnmanagedType.IDispatch)] object id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(455)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(460)]
        public virtual extern double GetLength();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(470)]
        public virtual extern void SetXLine([In()] [MarshalAs(UnmanagedType.BStr)] string text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(471)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetXLine();

        /// <summary>
        /// Unlike loadXML, this method receives its XML as two live DOM node interface pointers
        /// rather than as text. The double t is passed next to them by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse(
            [In()] double t, 
            [In()] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, 
            [In()] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);

        /// <summary>
        /// No DispId is given for this member or for those below it, so their dispatch numbers
        /// depend on the native type library rather than on this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([In()] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([In()] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();

        /// <summary>
        /// All six bounds are out parameters, so the caller supplies no initial values. If the
        /// native call reports failure, interop raises an exception and none of the outs should be
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(
            out double xmin, 
            out double ymin, 
            out double zmin, 
            out double xmax, 
            out double ymax, 
            out double zmax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([In()] bool df);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([In()] bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([In()] bool inEditFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short type();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TypeSTR();

        /// <summary>
        /// Each of mg, xv and sg2 crosses as a raw IUnknown pointer, so the managed signature
        /// places no interface type on any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Init(
            [In()] [MarshalAs(UnmanagedType.IUnknown)] object mg, 
            [In()] [MarshalAs(UnmanagedType.IUnknown)] object xv, 
            [In()] [MarshalAs(UnmanagedType.IUnknown)] object sg2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw(
            [In()] bool forceDrawing, 
            [In()] int x, 
            [In()] int y, 
            [In()] int w, 
            [In()] int h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([In()] int x, [In()] int y);

        /// <summary>
        /// The native side fills urlAddr as an out BSTR, which the marshaler turns into a managed
        /// string before freeing it. A null BSTR arrives here as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink(
            [In()] int x, 
            [In()] int y, 
            [MarshalAs(UnmanagedType.BStr)] out string urlAddr);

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
        /// The On methods from this point on receive event data as ints or doubles passed by value.
        /// Each returns the bool that the native object produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([In()] int x, [In()] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize(
            [In()] int x, 
            [In()] int y, 
            [In()] int w, 
            [In()] int h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([In()] int x, [In()] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([In()] int x, [In()] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([In()] int x, [In()] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([In()] int x, [In()] int y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([In()] int x, [In()] int y);

        /// <summary>
        /// The ray arrives as two triples of doubles, with the s triple first and the d triple
        /// second, and the native side reads them in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay(
            [In()] double xs, 
            [In()] double ys, 
            [In()] double zs, 
            [In()] double xd, 
            [In()] double yd, 
            [In()] double zd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([In()] int key);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([In()] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([In()] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([In()] int vportID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([In()] int cmdID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([In()] int modID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();

        /// <summary>
        /// mk is marshaled as an IUnknown pointer, so any COM-visible object, including another
        /// instance of this class, can be passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete(
            [In()] [MarshalAs(UnmanagedType.IUnknown)] object mk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete(
            [In()] [MarshalAs(UnmanagedType.IUnknown)] object mk);
    }
}
