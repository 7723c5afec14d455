/*
 * Wraps a COM class so managed code can call it: constructing the wrapper activates the COM object
 * named by the Guid attribute, and each member is an extern InternalCall whose body runs inside
 * that object. Arguments cross the boundary as the attributes say: strings as BSTRs, object
 * handles as IDispatch or IUnknown pointers, XML nodes as IXMLDOMNode interfaces, and GetLimits
 * and CheckCoordLink return values through out parameters. Members up to
 * CenterLineMeasurementPossible carry fixed dispatch ids for late-bound callers, and the members
 * after the two properties carry none. The class declares no managed fields, so whatever state
 * these calls share lives behind the COM object.
 */
namespace Pellenix.mg {
    
    
    /// <summary>
    /// ComImport together with the Guid makes this a runtime-callable wrapper: new
    /// SF_MarkupDistanceClass() asks COM to create the class with that id, and if no such class is
    /// registered the failure surfaces as an exception at construction, before any member can be
    /// called.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E6921EEB-EA06-4087-8225-B75511EC32A8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((System.Int16)(0)))]
    public class SF_MarkupDistanceClass : ISF_MarkupDistance, SF_MarkupDistance, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink {
        
        /// <summary>
        /// Declaring GetType here hides System.Object.GetType rather than overriding it, so which
        /// one runs depends on the static type of the reference: through a variable typed as this
        /// class the call returns the COM string, while through an object-typed reference it
        /// returns the System.Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetType();
        
        /// <summary>
        /// The three doubles go by value in x, y, z order. DispId 110 lets a late-bound IDispatch
        /// caller invoke the method by that number instead of by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// The managed string is copied into a BSTR for the duration of the call and freed
        /// afterwards, and a null string arrives as a null BSTR. Because the method returns void, a
        /// failing HRESULT from the COM side is the only signal of a problem, and the runtime turns
        /// it into a managed exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and released by the marshaller, so the
        /// caller holds nothing unmanaged afterwards, and a null BSTR comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXML();
        
        /// <summary>
        /// The three components are passed by value in r, g, b order. The signature fixes no range
        /// for them, so any limits are decided inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);
        
        /// <summary>
        /// The text crosses as a BSTR under the same copy-and-free rule as loadXML.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// GetXText returns a fresh managed copy of the BSTR, so changing the returned string does
        /// not affect the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXText();
        
        /// <summary>
        /// Face and style are both BSTR strings, so the compiler does not catch them passed in
        /// swapped order. Size travels as a 32-bit int by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        /// <summary>
        /// This takes the same x, y, z double triple as SetPosition but has its own dispatch id, so
        /// a late-bound caller must use 202, not 110.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public virtual extern void SetFirstPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// Dispatch id 203 follows directly after SetFirstPoint's 202.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern void SetSecondPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// This returns a plain 32-bit int. The shown code does not relate it to the string-valued
        /// DistanceType setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        public virtual extern int GetDType();
        
        /// <summary>
        /// The value crosses as a 32-bit int by value, and the signature sets no range on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        public virtual extern void SetDType([System.Runtime.InteropServices.InAttribute()] int type);
        
        /// <summary>
        /// This id is a separate member from GetID and from the string-based GetUserID further
        /// down. The shown code links none of the three.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        public virtual extern int GetSystemID();
        
        /// <summary>
        /// Delete returns nothing, so the caller learns of a failure only through an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        public virtual extern void Delete();
        
        /// <summary>
        /// The connector setters use dispatch ids 410 and 411, separate from the 202 and 203 used
        /// by the point setters, although their parameters match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        public virtual extern void SetFirstConnector([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// As with SetFirstConnector, the doubles are passed by value in x, y, z order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        public virtual extern void SetSecondConnector([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// The flag is passed by value, and GetVisible is the matching query under dispatch id 416.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        public virtual extern void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);
        
        /// <summary>
        /// The bool is produced on the COM side and converted by the interop marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        public virtual extern bool GetVisible();
        
        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so it must be a COM object or a
        /// managed object the runtime can expose through IDispatch. A null reference passes a null
        /// pointer, and the bool result is the only success signal this signature gives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        public virtual extern bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        /// <summary>
        /// The IDispatch pointer that comes back is wrapped in a runtime-callable wrapper typed as
        /// object, so callers use late binding or cast it to an interface they know. A null pointer
        /// comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetReferenceFrame();
        
        /// <summary>
        /// The double result is computed entirely in the COM object. The signature takes no
        /// arguments, so whatever it measures comes from earlier calls on this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(460)]
        public virtual extern double ComputeDistance();
        
        /// <summary>
        /// The text crosses as a BSTR, copied in and freed after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(470)]
        public virtual extern void SetXLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// GetXLine returns a managed copy of the BSTR, and null when the COM side returns a null
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(471)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXLine();
        
        /// <summary>
        /// The direction is given as three doubles by value. The signature neither requires nor
        /// checks that the vector is normalised or non-zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(472)]
        public virtual extern void SetCenterLineDirection([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// This is the last member with a dispatch id, 473. Everything declared after it has no
        /// DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(473)]
        public virtual extern bool CenterLineMeasurementPossible();
        
        /// <summary>
        /// Write-only property: reading DistanceType does not compile. The string is marshalled as
        /// a BSTR through the setter.
        /// </summary>
        public virtual extern string DistanceType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only property: GetStayFront, declared separately below, is the member whose name
        /// pairs with it for reading.
        /// </summary>
        public virtual extern bool StayFront { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        
        /// <summary>
        /// The double t is passed alongside two IXMLDOMNode interface pointers. The nodes are
        /// passed as interfaces rather than copied, so the COM side works on the caller's DOM nodes
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlMixParse([System.Runtime.InteropServices.InAttribute()] double t, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        
        /// <summary>
        /// The name goes in as a BSTR and a 32-bit int comes back. The signature does not say what
        /// the int encodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int SetUserID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// GetID returns a 32-bit int with no arguments, separately from GetSystemID above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetID();
        
        /// <summary>
        /// This takes a single IXMLDOMNode, against the two nodes plus t that xmlMixParse takes.
        /// The bool result is the only outcome the signature reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool xmlParse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        
        /// <summary>
        /// The bool is queried with no arguments and reflects whatever state the COM object holds
        /// at the time of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetEditing();
        
        /// <summary>
        /// The six out doubles are filled by the COM object in the order xmin, ymin, zmin, xmax,
        /// ymax, zmax. Positional arguments must follow that order, because passing variables in a
        /// different order silently swaps axes or bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        /// <summary>
        /// Update takes no arguments and returns nothing, so any effect can only be seen through
        /// later queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update();
        
        /// <summary>
        /// The getter's name says DeleteFlag while the setter below says DeletedFlag. Both take or
        /// return a plain bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDeleteFlag();
        
        /// <summary>
        /// The flag is passed by value as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDeletedFlag([System.Runtime.InteropServices.InAttribute()] bool df);
        
        /// <summary>
        /// GoMouseEditing and GoEditing share the same single-bool signature, but they are separate
        /// calls into the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoMouseEditing([System.Runtime.InteropServices.InAttribute()] bool inEditFlag);
        
        /// <summary>
        /// The flag is passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoEditing([System.Runtime.InteropServices.InAttribute()] bool inEditFlag);
        
        /// <summary>
        /// StopAutocomplete is paired by name with StartAutocomplete, and each returns a bool
        /// result from the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StopAutocomplete();
        
        /// <summary>
        /// This takes no arguments, and the bool is the only outcome reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool StartAutocomplete();
        
        /// <summary>
        /// The lower-case type returns a 16-bit short, unlike GetType's string and TypeSTR's BSTR.
        /// Callers must pick the member by its return type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short type();
        
        /// <summary>
        /// The BSTR result is converted to a managed string and freed by the marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string TypeSTR();
        
        /// <summary>
        /// All three arguments are marshalled as raw IUnknown pointers, so any COM object or
        /// COM-exposable managed object is accepted, and their roles rest only on the parameter
        /// names. The bool result is the only success signal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mg, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);
        
        /// <summary>
        /// This takes no arguments and returns a bool computed by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckComplete();
        
        /// <summary>
        /// The rectangle is four 32-bit ints in x, y, w, h order, with forceDrawing passed first.
        /// OnSize below takes the same four ints without the flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Draw([System.Runtime.InteropServices.InAttribute()] bool forceDrawing, [System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int w, [System.Runtime.InteropServices.InAttribute()] int h);
        
        /// <summary>
        /// The coordinates are ints rather than the doubles the setters use, so the two kinds of
        /// position cannot be passed interchangeably.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordinates([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// The out string is filled from a BSTR that the COM object allocates, and the marshaller
        /// converts and frees it. The caller must supply an out variable even when only the bool is
        /// wanted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CheckCoordLink([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);
        
        /// <summary>
        /// The bool is read with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionLock();
        
        /// <summary>
        /// This reads back a BSTR as a managed string. SetUserID returns an int rather than
        /// confirming the stored value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetUserID();
        
        /// <summary>
        /// The fragment comes back as a managed copy of a BSTR, separate from the result of GetXML.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXMLFragment();
        
        /// <summary>
        /// This is the readable counterpart to the write-only StayFront property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetStayFront();
        
        /// <summary>
        /// The mouse handlers from here on take int x, y by value and return a bool. The shown code
        /// does not say what true means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDblClk([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// OnSize takes the same x, y, w, h int layout as Draw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnSize([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y, [System.Runtime.InteropServices.InAttribute()] int w, [System.Runtime.InteropServices.InAttribute()] int h);
        
        /// <summary>
        /// The right-button up and down handlers are separate calls, and the COM object receives
        /// each one as its own event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonUp([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// The coordinates are 32-bit ints passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRButtonDown([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// The left-button up handler is paired with OnLButtonDown below and with OnLButtonDblClk
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonUp([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// The same int x, y convention as the other mouse handlers applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnLButtonDown([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// OnMouseMove takes int screen-style coordinates, while OnMouseMoveRay below takes six
        /// doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMove([System.Runtime.InteropServices.InAttribute()] int x, [System.Runtime.InteropServices.InAttribute()] int y);
        
        /// <summary>
        /// The six doubles form two triples in signature order: xs, ys, zs and then xd, yd, zd.
        /// Swapping the triples is not caught by the types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMouseMoveRay([System.Runtime.InteropServices.InAttribute()] double xs, [System.Runtime.InteropServices.InAttribute()] double ys, [System.Runtime.InteropServices.InAttribute()] double zs, [System.Runtime.InteropServices.InAttribute()] double xd, [System.Runtime.InteropServices.InAttribute()] double yd, [System.Runtime.InteropServices.InAttribute()] double zd);
        
        /// <summary>
        /// The key arrives as a single 32-bit int by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnKey([System.Runtime.InteropServices.InAttribute()] int key);
        
        /// <summary>
        /// The right-pick and pick handlers each take one int id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnRPick([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// The id is passed by value, and the bool result is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnPick([System.Runtime.InteropServices.InAttribute()] int id);
        
        /// <summary>
        /// The viewport id is passed as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnViewportActiveChanged([System.Runtime.InteropServices.InAttribute()] int vportID);
        
        /// <summary>
        /// The command id is passed as a 32-bit int by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnUserDefinedCmd([System.Runtime.InteropServices.InAttribute()] int cmdID);
        
        /// <summary>
        /// The model id is passed as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnImportModelCompleted([System.Runtime.InteropServices.InAttribute()] int modID);
        
        /// <summary>
        /// This takes no arguments and returns a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnControlInitialized();
        
        /// <summary>
        /// The markup is marshalled as an IUnknown pointer, so any COM-exposable object can be
        /// passed, and null passes a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
        
        /// <summary>
        /// This uses the same IUnknown marshalling as OnMarkupComplete. The object passed here need
        /// not be this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OnMarkupDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
    }
}
