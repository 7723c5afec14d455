/*
 * Declares three COM interfaces that managed code uses to drive markup objects implemented outside
 * the runtime: a datum, a distance and a free edge. None of them has a managed body. Each is
 * ComImport, so a call goes to a COM object that was obtained elsewhere and cast to the interface.
 * Strings cross as BSTRs, object handles as IDispatch pointers and bool as the COM default
 * boolean. The three share a core of members with matching DispIds (position, XML load and save,
 * color, text, system id, deletion, visibility and reference frame), and each adds its own
 * geometry calls. Declaration order and the GUIDs are part of the binary contract with the COM
 * server.
 */
namespace Pellenix.mg
{
    
    
    /// <summary>
    /// Only a COM object that answers QueryInterface for this GUID can be cast to this interface.
    /// The value 4160 combines TypeLibTypeFlags.FDual (64) and FDispatchable (4096). There is no
    /// InterfaceType attribute, so the runtime treats the interface as dual, and typed calls go
    /// through vtable slots laid out in declaration order after the IDispatch methods. Inserting,
    /// removing or reordering members shifts every later slot, and calls then land on the wrong
    /// native function.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CDB4F7AE-C0DF-4A43-A708-F56C228269F4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISF_MarkupDatum
    {
        
        
        /// <summary>
        /// InternalCall on each member tells the runtime there is no managed body, because the COM
        /// wrapper supplies the call. The result is a BSTR turned into a managed string, not a
        /// System.Type, even though the name matches System.Object.GetType. Here and in the
        /// distance interface it uses DispId 101.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        string GetType();
        
        /// <summary>
        /// DispIds matter only to late-bound callers that go through IDispatch::Invoke; a typed
        /// call through this interface uses the vtable slot instead. The three coordinates cross as
        /// plain doubles, with no conversion on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// The managed string is copied into a BSTR for the duration of the call, and a null string
        /// crosses as a null BSTR. GetXML returns text in the same BSTR form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees the native copy,
        /// so the caller holds no native memory afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        string GetXML();
        
        /// <summary>
        /// The three channels are passed as doubles exactly as given; nothing here clamps or scales
        /// them, so any range check happens on the server side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);
        
        /// <summary>
        /// The text setter and getter sit on adjacent DispIds, 132 and 133, and both carry BSTR
        /// strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        string GetXText();
        
        /// <summary>
        /// Face and style cross as BSTRs and size as a 32-bit int. DispIds need not be contiguous,
        /// and 131 is unused in all three interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        /// <summary>
        /// Only the datum has this single-point setter at DispId 200; the distance interface sets
        /// its two points through 202 and 203 instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// DispId 400 carries the system id in all three interfaces, returned as a 32-bit integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        int GetSystemID();
        
        /// <summary>
        /// DispId 401 in all three interfaces. This call does not release the managed reference:
        /// the runtime-callable wrapper keeps its COM reference until it is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        void Delete();
        
        /// <summary>
        /// For COM interface members, bool marshals as VARIANT_BOOL by default, so true reaches the
        /// native side as -1 and false as 0. The same holds for the GetVisible return below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        bool GetVisible();
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it must be something the marshaler
        /// can expose through IDispatch; a null argument passes a null pointer. The bool result
        /// comes back from a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        /// <summary>
        /// The returned IDispatch pointer is wrapped in a runtime-callable wrapper, and a null
        /// pointer comes back as null. The caller can cast the result to any ComImport interface
        /// that the object answers QueryInterface for.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        object GetReferenceFrame();
        
        /// <summary>
        /// Only the address of one double crosses the boundary. When called with ref on an array
        /// element, the callee sees the array's storage from that element onward, pinned for the
        /// call because double is blittable. The marshaler knows no length, so numPoints is the
        /// only size information and the buffer must hold everything that count implies. For
        /// example, passing ref coords[3] starts the server at the fourth double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(464)]
        void SetLeaderCoords([System.Runtime.InteropServices.InAttribute()] int numPoints, [System.Runtime.InteropServices.InAttribute()] ref double coords);
        
        /// <summary>
        /// The six doubles go base x, y, z first and then up x, y, z. All are the same type, so
        /// swapping the two groups compiles and silently passes the other vector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(465)]
        void SetPlane([System.Runtime.InteropServices.InAttribute()] double baseX, [System.Runtime.InteropServices.InAttribute()] double baseY, [System.Runtime.InteropServices.InAttribute()] double baseZ, [System.Runtime.InteropServices.InAttribute()] double upX, [System.Runtime.InteropServices.InAttribute()] double upY, [System.Runtime.InteropServices.InAttribute()] double upZ);
        
        /// <summary>
        /// The flag crosses as a VARIANT_BOOL, the same as the other bool parameters here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(466)]
        void DisplayIn3D([System.Runtime.InteropServices.InAttribute()] bool flag);
    }
    
    /// <summary>
    /// Uses the same attribute set as the datum interface, so the vtable-order rule applies here
    /// too. Its GUID is distinct, so a given wrapper may support any subset of the three
    /// interfaces. A cast that fails QueryInterface raises InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("EE0D6CE2-6FCC-4ED2-8DE7-81D3C47BB7C5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISF_MarkupDistance
    {
        
        
        /// <summary>
        /// Uses DispId 101, as in the datum interface, and returns a string rather than a
        /// System.Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        string GetType();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        string GetXML();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        string GetXText();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        /// <summary>
        /// The first and second points use DispIds 202 and 203, which appear only in this
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        void SetFirstPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        void SetSecondPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        /// <summary>
        /// GetDType and SetDType form a pair on DispIds 300 and 301 and exchange a 32-bit int. The
        /// meaning of its values is not defined in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        int GetDType();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        void SetDType([System.Runtime.InteropServices.InAttribute()] int type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        int GetSystemID();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        void Delete();
        
        /// <summary>
        /// The connector setters on DispIds 410 and 411 exist only in this interface and take three
        /// doubles each, like the point setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        void SetFirstConnector([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        void SetSecondConnector([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        bool GetVisible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        object GetReferenceFrame();
        
        /// <summary>
        /// Returns a double under DispId 460. The free-edge interface reuses 460 for GetLength, so
        /// a late-bound call by that id reaches ComputeDistance or GetLength depending on which
        /// object receives it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(460)]
        double ComputeDistance();
        
        /// <summary>
        /// SetXLine and GetXLine use DispIds 470 and 471, the same pair as in the free-edge
        /// interface, and carry BSTR text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(470)]
        void SetXLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(471)]
        string GetXLine();
        
        /// <summary>
        /// The direction crosses as three doubles with no normalization on the managed side.
        /// CenterLineMeasurementPossible below returns its answer as a VARIANT_BOOL converted to
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(472)]
        void SetCenterLineDirection([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(473)]
        bool CenterLineMeasurementPossible();
        
        /// <summary>
        /// This property is write-only, so its value cannot be read back through this interface.
        /// Unlike the methods it has no DispIdAttribute. Its setter takes the vtable slot after
        /// CenterLineMeasurementPossible, and the string crosses as a BSTR.
        /// </summary>
        string DistanceType { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// A write-only bool, marshaled as VARIANT_BOOL. Its setter is the last vtable slot of this
        /// interface, so any new member belongs after it.
        /// </summary>
        bool StayFront { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
    
    /// <summary>
    /// Carries the same attributes and layout rule as the other two interfaces. It opens with
    /// IsComplete and SetComplete, so those take the first slots after the IDispatch methods. It
    /// has no point, connector or plane setters.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9E50B8E4-A891-4097-B999-72ADC048F192")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISF_MarkupFreeEdge
    {
        
        
        /// <summary>
        /// IsComplete and SetComplete pair on DispIds 58 and 59. The setter takes no arguments, and
        /// the query returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        bool IsComplete();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void SetComplete();
        
        /// <summary>
        /// Here GetType uses DispId 100, while the other two interfaces use 101, so late-bound code
        /// that assumes one id for all three reaches different members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        string GetType();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        string GetXML();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        string GetXText();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        int GetSystemID();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        void Delete();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        bool GetVisible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(450)]
        bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(455)]
        object GetReferenceFrame();
        
        /// <summary>
        /// GetLength returns a double under DispId 460, the id that ComputeDistance uses in the
        /// distance interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(460)]
        double GetLength();
        
        /// <summary>
        /// SetXLine and GetXLine use DispIds 470 and 471, matching the distance interface, with
        /// text carried as BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(470)]
        void SetXLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(471)]
        string GetXLine();
    }
}
