/*
 * Wraps an unmanaged COM object as a creatable managed class. Constructing it starts that object,
 * and every member is an extern stub whose call the runtime forwards to the object through the
 * interfaces the class lists, so no state lives on the managed side. Positions, text, fonts,
 * colors, flags and XML are all held by the unmanaged object, so one method sees a value set by
 * another only as far as that object keeps it. Strings cross as BSTRs, bools as VARIANT_BOOL, and
 * object arguments as IUnknown, IDispatch or typed interface pointers.
 */
namespace Pellenix.mg {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport makes `new SF_MarkupBoundBoxClass()` go through COM activation with the Guid below
    /// as the class ID instead of building a managed object, so the class must be registered on the
    /// machine or construction throws a COMException. TypeLibType 2 is FCanCreate, and
    /// ClassInterface 0 is None: no class interface is generated, so late-bound callers reach
    /// members only through the implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("922E7E0C-74AC-444A-8F29-749DCF5F43CF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class SF_MarkupBoundBoxClass : ISF_MarkupBoundBox, SF_MarkupBoundBox, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink {
        
        /// <summary>
        /// This hides Object.GetType: a call through a variable typed as this class reaches the COM
        /// method and returns a string, while a call through an object-typed reference still
        /// returns the runtime Type. The BSTR result becomes a managed string, and a null BSTR
        /// arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetType();
        
        /// <summary>
        /// The three coordinates are passed by value in x, y, z order. InAttribute only restates
        /// the default direction for by-value doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// The text is passed as a BSTR that the marshaler allocates for the call and frees
        /// afterwards, and a null string goes across as a null BSTR. Its dispatch ID is adjacent to
        /// GetXML's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        /// <summary>
        /// Returns the object's XML as a newly marshaled string. Each call yields a new managed
        /// copy, so repeated calls do not share an instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXML();
        
        /// <summary>
        /// The three channel values go across as doubles in r, g, b order. This declaration applies
        /// no range check of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);
        
        /// <summary>
        /// Paired with GetXText through adjacent dispatch IDs. The text crosses as a BSTR, in the
        /// same way as loadXML.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// Reads back the text set through SetXText; a null BSTR from the object becomes a null
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXText();
        
        /// <summary>
        /// face and style cross as BSTRs and size as a 32-bit int, in that argument order. Any of
        /// the strings may be null, which passes a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        /// <summary>
        /// Like the other two axis setters, this takes a full x, y, z triple rather than a single
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        public virtual extern void SetXPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// Same signature as SetXPosition and SetZPosition; only the dispatch ID and the target
        /// method on the object differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern void SetYPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// Third of the per-axis setters, each of which passes three doubles by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        public virtual extern void SetZPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// The argument is marshaled as a raw IUnknown pointer. A managed object is exposed through
        /// its COM callable wrapper, and null passes a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        public virtual extern void SetNode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object node);
        
        /// <summary>
        /// Returns a 32-bit int. It is a separate member from GetID, so the two results should not
        /// be treated as interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        public virtual extern int GetSystemID();
        
        /// <summary>
        /// Forwards straight to the object. GetDeleteFlag and SetDeletedFlag are distinct members
        /// that read and write a flag rather than calling this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        public virtual extern void Delete();
        
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL, which is the default for bool parameters on COM
        /// interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        public virtual extern void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);
        
        /// <summary>
        /// Returns the visibility flag marshaled back from a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        public virtual extern bool GetVisible();
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it must be an object that COM can
        /// expose through IDispatch. The bool result is handed back to the caller unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        public virtual extern bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        /// <summary>
        /// Comes back as an IDispatch pointer wrapped in a runtime callable wrapper typed as
        /// object. Callers cast it to an interface or use late binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();
        
        /// <summary>
        /// Setter half of the XLine pair, whose dispatch IDs are adjacent; the text crosses as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(470)]
        public virtual extern void SetXLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// Returns the XLine text as a newly marshaled string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(471)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXLine();
        
        /// <summary>
        /// Has no DispId. The two nodes cross as typed IXMLDOMNode interface pointers rather than
        /// as IUnknown or IDispatch, and t is passed first as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse([System.Runtime.InteropServices.InAttribute()] double t, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        
        /// <summary>
        /// Takes a BSTR and returns an int. GetUserID returns a string, so the setter's result is
        /// not the value that GetUserID reads back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Returns a 32-bit int and carries no DispId on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetID();
        
        /// <summary>
        /// The single-node form of xmlMixParse, with the node passed as a typed IXMLDOMNode
        /// interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        
        /// <summary>
        /// Reads an editing state that GoEditing and GoMouseEditing take as their flag argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();
        
        /// <summary>
        /// Every bound is an out parameter, so nothing is sent in and the caller receives whatever
        /// the object writes. Arguments must be given as all three minimums followed by all three
        /// maximums, each in x, y, z order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no result from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update();
        
        /// <summary>
        /// Reads the flag that SetDeletedFlag writes. The two names differ, but only in their
        /// member names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();
        
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([System.Runtime.InteropServices.InAttribute()] bool df);
        
        /// <summary>
        /// Takes a single bool. GoEditing has the same signature but is a different member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([System.Runtime.InteropServices.InAttribute()] bool inEditFlag);
        
        /// <summary>
        /// Takes a single bool, like GoMouseEditing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([System.Runtime.InteropServices.InAttribute()] bool inEditFlag);
        
        /// <summary>
        /// Returns the object's bool result. It takes no argument, like StartAutocomplete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();
        
        /// <summary>
        /// Counterpart of StopAutocomplete, with the same empty signature and a bool result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();
        
        /// <summary>
        /// Distinct from GetType because C# names are case-sensitive. It returns a 16-bit short,
        /// while TypeSTR and GetType both return strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short type();
        
        /// <summary>
        /// Returns a string, like GetType, but through a separate member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string TypeSTR();
        
        /// <summary>
        /// The three arguments go across as IUnknown pointers in the order mg, xv, sg2. The bool
        /// result is returned to the caller unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mg, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);
        
        /// <summary>
        /// Takes no arguments and returns the object's bool result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();
        
        /// <summary>
        /// forceDrawing is passed first, followed by an integer rectangle given as origin x, y and
        /// then width w and height h.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] bool forceDrawing, [System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int w, [System.Runtime.InteropServices.InAttribute()] int h);
        
        /// <summary>
        /// Passes one integer point and returns the object's bool answer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// urlAddr is an out BSTR, so the caller receives only what the object writes, and a null
        /// BSTR becomes null. The bool result comes back separately from the string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);
        
        /// <summary>
        /// Returns a bool with no arguments, like GetStayFront.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();
        
        /// <summary>
        /// Returns a string, whereas SetUserID takes a string and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetUserID();
        
        /// <summary>
        /// Returns a string marshaled from a BSTR, as GetXML does, but through a separate member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();
        
        /// <summary>
        /// Takes no arguments and returns the object's bool result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();
        
        /// <summary>
        /// This and the button and move handlers below each pass a single integer point and return
        /// a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Takes the same four-int rectangle layout that Draw uses: x, y, w, h.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int w, [System.Runtime.InteropServices.InAttribute()] int h);
        
        /// <summary>
        /// Right-button release; it has the same point-and-bool shape as the other button handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Right-button press; it pairs with OnRButtonUp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Left-button release; it pairs with OnLButtonDown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Left-button press, passed as one integer point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Integer-point move. OnMouseMoveRay is the double-precision form with six values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// Takes six doubles: xs, ys, zs first and then xd, yd, zd. Swapping the two triples swaps
        /// the values the object receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay([System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs, [System.Runtime.InteropServices.InAttribute()] double xd, [System.Runtime.InteropServices.InAttribute()] double yd, [System.Runtime.InteropServices.InAttribute()] double zd);
        
        /// <summary>
        /// The key is passed as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([System.Runtime.InteropServices.InAttribute()] int key);
        
        /// <summary>
        /// Takes an int id, like OnPick, but is a separate member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Passes the picked id as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// Passes the viewport id as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([System.Runtime.InteropServices.InAttribute()] int vportID);
        
        /// <summary>
        /// Passes the command id as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([System.Runtime.InteropServices.InAttribute()] int cmdID);
        
        /// <summary>
        /// Passes the model id as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([System.Runtime.InteropServices.InAttribute()] int modID);
        
        /// <summary>
        /// The only event member here that takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();
        
        /// <summary>
        /// The markup goes across as an IUnknown pointer; a managed object is exposed through its
        /// COM callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
        
        /// <summary>
        /// Has the same signature as OnMarkupComplete, with the markup passed as an IUnknown
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
    }
}
