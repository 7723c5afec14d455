/*
 * Declares four int-backed enumerations and a COM-imported class whose methods all run inside a
 * native COM object rather than in managed code. Creating SF_MarkupVertexClass with new activates
 * the COM class registered under the class's GUID. Every later call is then forwarded by the
 * runtime to that native object. Strings cross the boundary as BSTRs and object arguments as
 * IDispatch, IUnknown or interface pointers, as each MarshalAs states. The class declares no
 * fields, so any state lives in the native object and not in the managed wrapper.
 */
namespace Pellenix.mg
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Integer codes 0 to 14 in declaration order. GDTNoType sits at 0, so a zero-initialised field
    /// or default value of this enum reads as GDTNoType. These numbers are what gets stored or
    /// passed as an int, so renumbering or inserting a member changes what existing numbers mean.
    /// </summary>
    public enum __MIDL_ISF_MarkupGDT_0001 : int
    {
        
        GDTNoType = 0,
        
        GDTStraightness = 1,
        
        GDTFlatness = 2,
        
        GDTCircularity = 3,
        
        GDTCylindricity = 4,
        
        GDTLineProfile = 5,
        
        GDTSurfaceProfile = 6,
        
        GDTAngularity = 7,
        
        GDTPerpendicularity = 8,
        
        GDTParallelism = 9,
        
        /// <summary>
        /// GDTPosition is 10, the first two-digit code. Code that parses or prints these values as
        /// text must allow for more than one digit.
        /// </summary>
        GDTPosition = 10,
        
        GDTConcentricity = 11,
        
        GDTSymmetry = 12,
        
        GDTCircularRunout = 13,
        
        GDTTotalRunout = 14,
    }
    
    /// <summary>
    /// Three codes, 0 to 2. GDTVALUENoType is the zero value, so an unset field of this type reads
    /// as GDTVALUENoType rather than as GDTVALUEDiameter or GDTVALUERadius.
    /// </summary>
    public enum __MIDL_ISF_MarkupGDT_0002 : int
    {
        
        GDTVALUENoType = 0,
        
        GDTVALUEDiameter = 1,
        
        GDTVALUERadius = 2,
    }
    
    /// <summary>
    /// Codes 0 to 8, with GDTMODNone at 0. The members are plain values, not bit flags: there is no
    /// FlagsAttribute and the numbers run consecutively. Combining two with | therefore lands on
    /// another member, e.g. GDTMODMax (1) | GDTMODMin (2) gives 3, which is GDTMODProj.
    /// </summary>
    public enum __MIDL_ISF_MarkupGDT_0003 : int
    {
        
        GDTMODNone = 0,
        
        GDTMODMax = 1,
        
        GDTMODMin = 2,
        
        GDTMODProj = 3,
        
        GDTMODFree = 4,
        
        GDTMODTfu = 5,
        
        GDTMODTangent = 6,
        
        GDTMODSt = 7,
        
        GDTMODArrow = 8,
    }
    
    /// <summary>
    /// NODE_ELEMENT through NODE_NOTATION carry the DOM nodeType numbers 1 to 12. NODE_INVALID adds
    /// 0 outside that range, so a zeroed value of this enum means no valid node type.
    /// </summary>
    public enum tagDOMNodeType : int
    {
        
        NODE_INVALID = 0,
        
        NODE_ELEMENT = 1,
        
        NODE_ATTRIBUTE = 2,
        
        NODE_TEXT = 3,
        
        NODE_CDATA_SECTION = 4,
        
        NODE_ENTITY_REFERENCE = 5,
        
        NODE_ENTITY = 6,
        
        NODE_PROCESSING_INSTRUCTION = 7,
        
        NODE_COMMENT = 8,
        
        NODE_DOCUMENT = 9,
        
        NODE_DOCUMENT_TYPE = 10,
        
        NODE_DOCUMENT_FRAGMENT = 11,
        
        NODE_NOTATION = 12,
    }
    
    /// <summary>
    /// ComImport together with this GUID makes new SF_MarkupVertexClass() create the registered COM
    /// object instead of an ordinary managed instance. ClassInterfaceType.None means no class
    /// interface is generated, so COM clients reach the object only through the interfaces listed.
    /// FCanCreate marks the type as creatable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7F96D889-794C-4D67-92B8-F4138417DE48")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class SF_MarkupVertexClass : ISF_MarkupVertex, SF_MarkupVertex, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink
    {
        
        /// <summary>
        /// This parameterless member hides object.GetType(). Through a variable typed as
        /// SF_MarkupVertexClass, GetType() returns the native object's BSTR converted to a string.
        /// The System.Type is reached only by casting the reference to object first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetType();
        
        /// <summary>
        /// InternalCall with no managed body means the runtime forwards the call to the native
        /// object, and the three doubles go in by value. SetPoint further down has the same x, y, z
        /// shape under DispId 200, so the two are separate native calls and cannot be swapped for
        /// each other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern  void SetPosition([System.Runtime.InteropServices.In()] double x, [System.Runtime.InteropServices.In()] double y, [System.Runtime.InteropServices.In()] double z);
        
        /// <summary>
        /// xmlText is marshalled as a BSTR, and a null string reaches the native side as a null
        /// BSTR. Any parsing or validation of the text happens in the native object, since the
        /// wrapper has no body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern  void loadXML([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        /// <summary>
        /// The BSTR returned by the native call is converted to a managed string and freed by the
        /// marshaller. Callers therefore get an ordinary string and own no native memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetXML();
        
        /// <summary>
        /// r, g and b are passed through as given. The wrapper does no range checking, so any limit
        /// on the values is enforced only by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern  void SetColor([System.Runtime.InteropServices.In()] double r, [System.Runtime.InteropServices.In()] double g, [System.Runtime.InteropServices.In()] double b);
        
        /// <summary>
        /// SetXText and GetXText form a pair under DispIds 132 and 133, both carrying the text as a
        /// BSTR. SetXLine and GetXLine below follow the same pattern at 470 and 471.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern  void SetXText([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetXText();
        
        /// <summary>
        /// face and style are BSTRs and size is an int. All three are passed in unchanged, in that
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern  void SetXTextFont([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.In()] int size, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        public virtual extern  void SetPoint([System.Runtime.InteropServices.In()] double x, [System.Runtime.InteropServices.In()] double y, [System.Runtime.InteropServices.In()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        public virtual extern  int GetSystemID();
        
        /// <summary>
        /// Delete takes no arguments and returns nothing, so the managed caller gets no result to
        /// check from it. GetDeleteFlag and SetDeletedFlag further down are separate members; their
        /// names are used as declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        public virtual extern  void Delete();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        public virtual extern  void SetVisible([System.Runtime.InteropServices.In()] bool flag);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        public virtual extern  bool GetVisible();
        
        /// <summary>
        /// id is marshalled as an IDispatch pointer, so the object passed must be one that can be
        /// handed to native code as IDispatch. The bool result is whatever the native call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        public virtual extern  bool SetReferenceFrame([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        /// <summary>
        /// The IDispatch pointer returned by the native object arrives as a managed wrapper typed
        /// object, and a null interface pointer comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern  object GetReferenceFrame();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(470)]
        public virtual extern  void SetXLine([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(471)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetXLine();
        
        /// <summary>
        /// No member from here to the end of the class carries a DispIdAttribute. t is a double,
        /// and both nodes are passed as IXMLDOMNode interface pointers whose node kinds use the
        /// numbering of tagDOMNodeType above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool xmlMixParse([System.Runtime.InteropServices.In()] double t, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        
        /// <summary>
        /// name goes in as a BSTR, and the native object's int result is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  int SetUserID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  int GetID();
        
        /// <summary>
        /// xmlParse takes a single IXMLDOMNode, where xmlMixParse above takes two nodes plus a
        /// double. Both return the native bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool xmlParse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool GetEditing();
        
        /// <summary>
        /// All six values come back through out parameters, in the order the parameters are
        /// declared. The caller must supply six double variables, and C# needs none of them
        /// assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void Update();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool GetDeleteFlag();
        
        /// <summary>
        /// df is passed by value as a bool. Reading the value back goes through GetDeleteFlag,
        /// declared just above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void SetDeletedFlag([System.Runtime.InteropServices.In()] bool df);
        
        /// <summary>
        /// GoMouseEditing and GoEditing each take one bool. GetEditing above is the only member
        /// here returning a bool with no arguments that shares the Editing name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void GoMouseEditing([System.Runtime.InteropServices.In()] bool inEditFlag);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void GoEditing([System.Runtime.InteropServices.In()] bool inEditFlag);
        
        /// <summary>
        /// StopAutocomplete and StartAutocomplete take no arguments, and each returns the native
        /// bool unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool StopAutocomplete();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool StartAutocomplete();
        
        /// <summary>
        /// type() differs from GetType() only in case and returns a short, while TypeSTR below
        /// returns a BSTR string. A call must name the intended member exactly, because C# matches
        /// by exact name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  short type();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string TypeSTR();
        
        /// <summary>
        /// mg, xv and sg2 are each marshalled as IUnknown, so any object that can be passed to
        /// native code as IUnknown is accepted here. The bool result comes from the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool Init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mg, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool CheckComplete();
        
        /// <summary>
        /// forceDrawing and the four int values x, y, w and h go in by value, and nothing is
        /// returned to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  void Draw([System.Runtime.InteropServices.In()] bool forceDrawing, [System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.In()] int w, [System.Runtime.InteropServices.In()] int h);
        
        /// <summary>
        /// CheckCoordinates takes an int x, y pair and returns the native bool. CheckCoordLink
        /// below takes the same pair and also hands back a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool CheckCoordinates([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        /// <summary>
        /// urlAddr has no In attribute and is an out BSTR. On return the marshaller turns it into a
        /// managed string and frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool CheckCoordLink([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool GetPositionLock();
        
        /// <summary>
        /// GetUserID returns a BSTR converted to a string, while SetUserID above takes a BSTR and
        /// returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetUserID();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern  string GetXMLFragment();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool GetStayFront();
        
        /// <summary>
        /// The mouse-button handlers from here to OnMouseMove each take an int x, y pair and return
        /// a bool. The wrapper has no logic of its own, so the bool is decided entirely by the
        /// native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnLButtonDblClk([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        /// <summary>
        /// OnSize takes four ints in the same x, y, w, h order as Draw above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnSize([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.In()] int w, [System.Runtime.InteropServices.In()] int h);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnRButtonUp([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnRButtonDown([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnLButtonUp([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnLButtonDown([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnMouseMove([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y);
        
        /// <summary>
        /// Six doubles replace the int pair used by OnMouseMove: a start triple xs, ys, zs and a
        /// second triple xd, yd, zd, passed in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnMouseMoveRay([System.Runtime.InteropServices.In()] double xs, [System.Runtime.InteropServices.In()] double ys, [System.Runtime.InteropServices.In()] double zs, [System.Runtime.InteropServices.In()] double xd, [System.Runtime.InteropServices.In()] double yd, [System.Runtime.InteropServices.In()] double zd);
        
        /// <summary>
        /// key is passed as a plain int with no conversion in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnKey([System.Runtime.InteropServices.In()] int key);
        
        /// <summary>
        /// OnRPick and OnPick each take a single int id and return the native bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnRPick([System.Runtime.InteropServices.In()] int id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnPick([System.Runtime.InteropServices.In()] int id);
        
        /// <summary>
        /// The handlers through OnImportModelCompleted each take one int (vportID, cmdID or modID)
        /// and return the native bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnViewportActiveChanged([System.Runtime.InteropServices.In()] int vportID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnUserDefinedCmd([System.Runtime.InteropServices.In()] int cmdID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnImportModelCompleted([System.Runtime.InteropServices.In()] int modID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnControlInitialized();
        
        /// <summary>
        /// mk is marshalled as IUnknown for both OnMarkupComplete and OnMarkupDelete, so the
        /// parameter carries no more specific interface type than that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnMarkupComplete([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern  bool OnMarkupDelete([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);
    }
}
