/*
 * Wraps a native COM markup object so managed code can create it with new and call it as an
 * ordinary class. Every member is extern with InternalCall, so no C# logic runs here: the runtime
 * forwards each call to the native object, turns strings into BSTRs and back, and passes objects
 * as IDispatch, IUnknown or interface pointers. Setters and getters for row fields take an int row
 * index, and each get_/set_ pair shares one dispatch id. The native side owns all state,
 * validation and ordering rules; this class only fixes the signatures that calls must match.
 */
namespace Pellenix.mg
{
 /// <summary>
 /// ComImport with this Guid means the class body is only a description: new asks COM for the
 /// coclass with this CLSID. Changing the GUID makes new create a different coclass, or fail.
 /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers reach
 /// members through the six listed interfaces or through this type. Every method is matched to
 /// those interfaces by name and signature, except id, which is implemented explicitly at the end.
 /// </summary>
 [System.Runtime.InteropServices.ComImport]
 [System.Runtime.InteropServices.GuidAttribute("D4571A60-6DD8-4A97-8C5D-8069D8DDAAD0")]
 [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
 [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
 public class SF_MarkupGDTClass : ISF_MarkupGDT, SF_MarkupGDT, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink, ISF_MarkupObj
 {
  /// <summary>
  /// The new modifier hides Object.GetType only when the static type is this class. Then the call
  /// returns a BSTR converted to a string. Through an object or interface-typed reference, the same
  /// call on an object reference still returns a System.Type, so the declared type of the variable
  /// decides which method runs.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(101)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public new virtual extern string GetType();

  /// <summary>
  /// The three doubles go by value in x, y, z order under dispatch id 110. The managed side stores
  /// nothing and checks no range, so any coordinate, including NaN, reaches the native code
  /// unchanged.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(110)]
  public virtual extern void SetPosition([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);

  /// <summary>
  /// The string is marshaled as a BSTR built for this call only. Its content is parsed natively,
  /// and the result of the load is not reported back because the method returns void. GetXML,
  /// dispatch id 121, is the read-back partner.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(120)]
  public virtual extern void loadXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlText);

  /// <summary>
  /// The returned BSTR is copied into a new managed string, so later changes to the native object
  /// do not alter a string already received.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(121)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string GetXML();

  /// <summary>
  /// Red, green and blue are passed as doubles in that order with no managed range check, so the
  /// scale (for example 0–1 or 0–255) is set by the native side alone.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(130)]
  public virtual extern void SetColor([System.Runtime.InteropServices.InAttribute()] double r, [System.Runtime.InteropServices.InAttribute()] double g, [System.Runtime.InteropServices.InAttribute()] double b);

  /// <summary>
  /// The text goes in as a BSTR under dispatch id 132. GetXText at id 133 returns the stored value
  /// as a fresh managed string.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(132)]
  public virtual extern void SetXText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(133)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string GetXText();

  /// <summary>
  /// The argument order face, size, style must match the native signature exactly, because
  /// marshaling is positional. The two strings become BSTRs and the size travels as a plain 32-bit
  /// int.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(134)]
  public virtual extern void SetXTextFont([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string face, [System.Runtime.InteropServices.InAttribute()] int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string style);

  /// <summary>
  /// This takes the same x, y, z triple as SetPosition but under a different dispatch id, 200, so
  /// late-bound callers reach a separate native entry.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(200)]
  public virtual extern void SetPoint([System.Runtime.InteropServices.InAttribute()] double x, [System.Runtime.InteropServices.InAttribute()] double y, [System.Runtime.InteropServices.InAttribute()] double z);

  /// <summary>
  /// This returns an int from the native object. It is a separate member from GetID and from the
  /// explicit id property, each reached through its own slot.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(400)]
  public virtual extern int GetSystemID();

  /// <summary>
  /// Delete is a void call with dispatch id 401. A separate pair, GetDeleteFlag and SetDeletedFlag,
  /// reads and writes a flag of its own; nothing here ties the two together.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(401)]
  public virtual extern void Delete();

  /// <summary>
  /// The visibility flag travels as a bool under id 415. GetVisible at 416 reads it back.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(415)]
  public virtual extern void SetVisible([System.Runtime.InteropServices.InAttribute()] bool flag);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(416)]
  public virtual extern bool GetVisible();

  /// <summary>
  /// The argument is marshaled as an IDispatch pointer, so the object passed must be one that can
  /// be exposed through IDispatch. The bool result is the native side's answer, and the managed
  /// code adds no checks.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(450)]
  public virtual extern bool SetReferenceFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object id);

  /// <summary>
  /// The returned IDispatch is wrapped for managed use, so callers get an object that supports only
  /// late binding or a cast to a known COM interface.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(455)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
  public virtual extern object GetReferenceFrame();

  /// <summary>
  /// AddRow returns an int chosen natively. Every accessor below takes an int rowIndex that is
  /// passed through without a bounds check, so any range rule lives in the native object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(461)]
  public virtual extern int AddRow();

  /// <summary>
  /// SpecialName and the shared dispatch id 463 mark this and set_ValueType as the property get and
  /// put of one indexed property. IDispatch tells them apart by the invoke flag. ComAliasName
  /// records the type-library alias, and the enum crosses as its underlying integer.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(463)]
  [return: System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTVALUEType")]
  public virtual extern Pellenix.mg.GDTVALUEType get_ValueType([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// The parameter is named flag, but it carries a GDTVALUEType enum value, not a bool. It is
  /// written for the row selected by rowIndex.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(463)]
  public virtual extern void set_ValueType([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTVALUEType")] Pellenix.mg.GDTVALUEType flag);

  /// <summary>
  /// This is the get half of the indexed Modifier property, dispatch id 464, returning a
  /// GDTModifierType for one row.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(464)]
  [return: System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")]
  public virtual extern Pellenix.mg.GDTModifierType get_Modifier([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 464. Reading back with get_Modifier and the same rowIndex goes
  /// through the native store, not a managed cache.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(464)]
  public virtual extern void set_Modifier([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")] Pellenix.mg.GDTModifierType flag);

  /// <summary>
  /// This is the get half of the indexed value property, dispatch id 465. The returned BSTR is
  /// copied into a new managed string.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(465)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string get_value([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// The value string goes in as a BSTR for the given row. Its format is interpreted natively, not
  /// here.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(465)]
  public virtual extern void set_value([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string flag);

  /// <summary>
  /// Primary, secondary and tertiary references each use two dispatch ids: a datum string (466,
  /// 468, 470) and a modifier enum (467, 469, 471). Each is a get/put pair indexed by row.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(466)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string get_PrimaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This writes the primary datum text for one row under id 466. The matching modifier uses the
  /// separate id 467.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(466)]
  public virtual extern void set_PrimaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string flag);

  /// <summary>
  /// This reads the primary reference modifier for a row as a GDTModifierType, the same enum used
  /// by the row's main Modifier.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(467)]
  [return: System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")]
  public virtual extern Pellenix.mg.GDTModifierType get_PrimaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 467. The enum value is sent as its integer.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(467)]
  public virtual extern void set_PrimaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")] Pellenix.mg.GDTModifierType flag);

  /// <summary>
  /// This reads the secondary datum string for a row under dispatch id 468.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(468)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string get_SecondaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 468. The string is marshaled as a BSTR for this call.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(468)]
  public virtual extern void set_SecondaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string flag);

  /// <summary>
  /// This reads the secondary reference modifier, id 469, as a GDTModifierType.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(469)]
  [return: System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")]
  public virtual extern Pellenix.mg.GDTModifierType get_SecondaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 469 for the given row.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(469)]
  public virtual extern void set_SecondaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")] Pellenix.mg.GDTModifierType flag);

  /// <summary>
  /// This reads the tertiary datum string for a row under id 470.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(470)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string get_TertiaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 470. The datum text is passed as a BSTR.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(470)]
  public virtual extern void set_TertiaryRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string flag);

  /// <summary>
  /// This reads the tertiary reference modifier, id 471, as a GDTModifierType.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(471)]
  [return: System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")]
  public virtual extern Pellenix.mg.GDTModifierType get_TertiaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex);

  /// <summary>
  /// This is the put half of id 471, the last of the three reference slots per row.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(471)]
  public virtual extern void set_TertiaryRefMod([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasName("Pellenix.mg.GDTModifierType")] Pellenix.mg.GDTModifierType flag);

  /// <summary>
  /// ref double passes the address of one double. To hand over a list, callers pass ref on the
  /// first array element so the native side receives the start of the array. No length travels with
  /// that pointer, so numPoints is the only size information it gets, and the array must stay at
  /// least as long as the native side reads.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(472)]
  public virtual extern void SetLeaderCoords([System.Runtime.InteropServices.InAttribute()] int numPoints, [System.Runtime.InteropServices.InAttribute()] ref double coords);

  /// <summary>
  /// Only a put accessor exists for id 473 here, so RTF text for a row can be written through this
  /// class but not read back.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
  [System.Runtime.InteropServices.DispIdAttribute(473)]
  public virtual extern void set_ValueRTF([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

  /// <summary>
  /// Unlike the named Primary, Secondary and Tertiary accessors, this selects the reference by an
  /// int referenceIndex as well as a row. Both ints are passed unchecked.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(474)]
  public virtual extern void SetRTFRefDatum([System.Runtime.InteropServices.InAttribute()] int rowIndex, [System.Runtime.InteropServices.InAttribute()] int referenceIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);

  /// <summary>
  /// Six doubles cross in a fixed order, base x, y, z and then up x, y, z. Swapping the groups
  /// would silently give the native side different vectors.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(475)]
  public virtual extern void SetPlane([System.Runtime.InteropServices.InAttribute()] double baseX, [System.Runtime.InteropServices.InAttribute()] double baseY, [System.Runtime.InteropServices.InAttribute()] double baseZ, [System.Runtime.InteropServices.InAttribute()] double upX, [System.Runtime.InteropServices.InAttribute()] double upY, [System.Runtime.InteropServices.InAttribute()] double upZ);

  /// <summary>
  /// A bool under dispatch id 476 is forwarded as-is. What display mode it selects is decided
  /// natively.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.InteropServices.DispIdAttribute(476)]
  public virtual extern void DisplayIn3D([System.Runtime.InteropServices.InAttribute()] bool flag);

  /// <summary>
  /// This has no DispIdAttribute, so it is reached by vtable through an implemented interface. Both
  /// nodes are passed as IXMLDOMNode interface pointers, along with the double t.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool xmlMixParse([System.Runtime.InteropServices.InAttribute()] double t, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);

  /// <summary>
  /// The name goes in as a BSTR and an int comes back. GetUserID further down returns the name as a
  /// string, while GetID returns a separate int.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern int SetUserID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern int GetID();

  /// <summary>
  /// The node is passed as an IXMLDOMNode interface pointer. The bool result reports the native
  /// parse outcome to the caller.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool xmlParse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IXMLDOMNode xmlNode);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GetEditing();

  /// <summary>
  /// All six values are out parameters, so callers need not initialize them. They come back as the
  /// minima for x, y, z followed by the maxima for x, y, z.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Update();

  /// <summary>
  /// The getter is GetDeleteFlag, but the setter on the next member is SetDeletedFlag. Callers must
  /// use each name exactly as declared.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GetDeleteFlag();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void SetDeletedFlag([System.Runtime.InteropServices.In] bool df);

  /// <summary>
  /// GoMouseEditing and GoEditing each take a bool and return nothing. GetEditing, declared above,
  /// is the only reader shown.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void GoMouseEditing([System.Runtime.InteropServices.In] bool inEditFlag);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void GoEditing([System.Runtime.InteropServices.In] bool inEditFlag);

  /// <summary>
  /// Stop and Start each return a bool from the native side. The managed wrapper neither tracks nor
  /// checks which state is active.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool StopAutocomplete();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool StartAutocomplete();

  /// <summary>
  /// The lowercase type returns a short. That makes it a different method from GetType, which
  /// returns a string, and from TypeSTR, which also returns a string, so a casing slip changes
  /// which native entry is called.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern short type();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string TypeSTR();

  /// <summary>
  /// The three arguments are marshaled as IUnknown pointers in the order mg, xv, sg2. Since
  /// marshaling is positional, passing them in a different order hands the native side the wrong
  /// objects without any managed-side error.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool Init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mg, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool CheckComplete();

  /// <summary>
  /// The ints x, y, w, h describe a rectangle passed by value alongside the forceDrawing flag.
  /// Nothing is returned, so drawing failures are not reported through this signature.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Draw([System.Runtime.InteropServices.In] bool forceDrawing, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] int w, [System.Runtime.InteropServices.In] int h);

  /// <summary>
  /// This takes integer coordinates and returns the native bool answer. CheckCoordLink below takes
  /// the same inputs and also hands back a string.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool CheckCoordinates([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  /// <summary>
  /// urlAddr is an out BSTR that the marshaller turns into a managed string on return. Its value
  /// when the result is false depends on the native side.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool CheckCoordLink([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GetPositionLock();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string GetUserID();

  /// <summary>
  /// GetXMLFragment is a separate entry from GetXML at dispatch id 121. Both return a managed copy
  /// of a BSTR.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
  public virtual extern string GetXMLFragment();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GetStayFront();

  /// <summary>
  /// Mouse handlers take integer x, y and return the bool the native code produces. Event code
  /// calling them can use that result, but this class adds no dispatch logic of its own.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnLButtonDblClk([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnSize([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] int w, [System.Runtime.InteropServices.In] int h);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnRButtonUp([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnRButtonDown([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnLButtonUp([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnLButtonDown([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMouseMove([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  /// <summary>
  /// Unlike the integer handlers, this takes two double triples in the order xs, ys, zs and then
  /// xd, yd, zd. The six values must be passed in exactly that sequence.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMouseMoveRay([System.Runtime.InteropServices.In] double xs, [System.Runtime.InteropServices.In] double ys, [System.Runtime.InteropServices.In] double zs, [System.Runtime.InteropServices.In] double xd, [System.Runtime.InteropServices.In] double yd, [System.Runtime.InteropServices.In] double zd);

  /// <summary>
  /// The key code is passed as an int, unmapped.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnKey([System.Runtime.InteropServices.In] int key);

  /// <summary>
  /// OnRPick and OnPick each forward one int id and return the native bool.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnRPick([System.Runtime.InteropServices.In] int id);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnPick([System.Runtime.InteropServices.In] int id);

  /// <summary>
  /// Viewport, command and import events each forward one int identifier unchanged.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnViewportActiveChanged([System.Runtime.InteropServices.In] int vportID);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnUserDefinedCmd([System.Runtime.InteropServices.In] int cmdID);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnImportModelCompleted([System.Runtime.InteropServices.In] int modID);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnControlInitialized();

  /// <summary>
  /// The markup object arrives as an IUnknown pointer. OnMarkupDelete below uses the same
  /// signature.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMarkupComplete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMarkupDelete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);

  /// <summary>
  /// This property is implemented explicitly, so it is reachable only through an
  /// ISF_MarkupObj-typed reference, not on a variable of this class. Its getter is forwarded to the
  /// runtime like every other member.
  /// </summary>
  extern int ISF_MarkupObj.id
  {
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
   get;
  }
 }
}
