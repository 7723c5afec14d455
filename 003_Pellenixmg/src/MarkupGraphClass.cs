/*
 * Exposes a COM coclass to managed code. Every member is an extern InternalCall stub, so the
 * runtime forwards each call through COM interop to the native object and no C# logic runs.
 * Constructing it with new has the runtime create the COM object named by the Guid, and calls
 * reach it through the implemented interfaces. Object results come back as runtime-wrapped
 * IUnknown pointers that callers cast to the interface they need, strings cross as BSTRs, and
 * several methods return data through out parameters. State kept between calls, such as the
 * position behind GetFirst and GetNext, lives in the COM object, and no managed code checks call
 * order.
 */
namespace Pellenix.mg;

/// <summary>
/// FCanCreate marks the coclass as creatable, which is what lets managed code use new on a
/// ComImport class. The Guid is the class identifier the runtime uses to create the native object.
/// The ComSourceInterfaces string is a null-separated list ending in a double null, naming the
/// interface whose events the object raises. ClassInterfaceType.None means no class interface is
/// generated, so members are reached only through the implemented interfaces.
/// </summary>
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.Guid("556D0E02-139D-4C39-BBD5-422DD8A34196")]
[System.Runtime.InteropServices.ComSourceInterfaces("Pellenix.mg._IMarkupGraphEvents\0\0")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComImport]
public class MarkupGraphClass : IMarkupGraph, MarkupGraph, _IMarkupGraphEvents_Event, IXV_UserEventSink, IXV_SFEventSink, ISF_Markups
{
  /// <summary>
  /// Both states are passed as interface pointers, not IUnknown, so each argument must already
  /// implement MG_MKState. t is a plain double, and nothing on the managed side checks its range.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Interpolate([System.Runtime.InteropServices.In] double t, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MG_MKState firstMKState, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MG_MKState secondMKState);

  /// <summary>
  /// The state is marshalled as an MG_MKState interface pointer, and no managed code checks for
  /// null.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Apply([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MG_MKState mkState);

  /// <summary>
  /// xmlNode is passed as a bare IUnknown, so any COM object compiles here and the native side
  /// decides what it accepts. The result is also an IUnknown and must be cast to a concrete
  /// interface. A failed cast throws InvalidCastException.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object xmlParseMkState([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xmlNode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

  /// <summary>
  /// The type and name strings are marshalled as BSTRs. The returned IUnknown must be cast by the
  /// caller, because the declared type is only object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object CreateNamedMarkup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string type, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

  /// <summary>
  /// The integer id goes straight through as an int, and the result is an IUnknown-wrapped object
  /// the caller casts.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetFromID([System.Runtime.InteropServices.In] int id);

  /// <summary>
  /// Takes a BSTR instead of the int used by GetFromID, so a lookup can go by either key. Both
  /// return an untyped object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetFromUserID([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

  /// <summary>
  /// Takes only a type string, unlike CreateNamedMarkup, which also takes a name.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object CreateMarkup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string type);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object CreateMarkupXML([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string type);

  /// <summary>
  /// Takes no argument, so whatever it returns depends only on state held inside the COM object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetCurrent();

  /// <summary>
  /// Same shape as xmlParseMkState without the name: an IUnknown node goes in and an IUnknown
  /// object comes out.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object XmlParseMarkup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xmlNode);

  /// <summary>
  /// Returns six doubles through out parameters in the order xmin, ymin, zmin, then xmax, ymax,
  /// zmax. Callers must pass six distinct variables, and C# definite assignment treats all six as
  /// set after the call.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Update();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Clear();

  /// <summary>
  /// The markup goes in as a bare IUnknown, and success or failure comes back as a bool.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool InsertMarkup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);

  /// <summary>
  /// Takes four ints, x, y, w and h, as a rectangle. Draw takes the same four values after a
  /// leading flags argument.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void DrawInEditing([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] int w, [System.Runtime.InteropServices.In] int h);

  /// <summary>
  /// flags is passed as a raw int. Its bits are interpreted only by the native object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Draw([System.Runtime.InteropServices.In] int flags, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] int w, [System.Runtime.InteropServices.In] int h);

  /// <summary>
  /// Both collaborators are passed as IUnknown. Nothing in managed code requires Init to run before
  /// the other methods.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool Init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object xv, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object sg2);

  /// <summary>
  /// Reports two results beyond the bool return. onLink comes back as a bool, and urlAddr comes
  /// back as a BSTR that the marshaller converts to a managed string. After the call, both out
  /// variables count as assigned in C#.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool CheckPosition([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, out bool onLink, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string urlAddr);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GoEditByMouse([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  /// <summary>
  /// Takes a markup type as a BSTR and returns an int. Clear and ClearMarkups take no arguments.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern int ClearMarkup([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string markupType);

  /// <summary>
  /// GetFirst and GetNext take no cursor argument, so the position GetNext advances from is state
  /// inside the COM object. Interleaving two walks over the same instance shares that state.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetFirst();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetNext();

  /// <summary>
  /// Takes integer x and y coordinates. PickPoint, by contrast, returns doubles.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
  public virtual extern object GetUnder2DPos([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  /// <summary>
  /// GetCompleteFlag and IsInEditing both return bools and take no arguments, so they report native
  /// state only.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool GetCompleteFlag();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool IsInEditing();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void StopEditing();

  /// <summary>
  /// Takes the same flags and rectangle as Draw, plus a printEngine passed as IUnknown.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void ScanGraphicData([System.Runtime.InteropServices.In] int flags, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] int w, [System.Runtime.InteropServices.In] int h, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object printEngine);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void HideXText();

  /// <summary>
  /// The precision is passed as an int, and the accepted range is decided natively.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void SetVolumePrecision([System.Runtime.InteropServices.In] int volumePrecision);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void UpdateRelativeMarkups();

  /// <summary>
  /// Converts an integer screen position into three doubles returned through out parameters. The
  /// bool return is the only managed-visible signal of whether x, y and z carry a meaningful point,
  /// although C# treats them as assigned either way.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool PickPoint([System.Runtime.InteropServices.In] int scrX, [System.Runtime.InteropServices.In] int scrY, out double x, out double y, out double z);

  /// <summary>
  /// The multiplier crosses as a double, and no managed check rejects zero or negative values.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void SetUnitMultiplier([System.Runtime.InteropServices.In] double um);

  /// <summary>
  /// Start and Stop are separate calls with no managed pairing, so any nesting rule is enforced, if
  /// at all, by the COM object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void StartAlternateRenderingContext();

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void StopAlternateRenderingContext();

  /// <summary>
  /// scaleFactor is a float, unlike the doubles used elsewhere, so the value is narrowed before the
  /// call. EndPrinting takes no arguments.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void StartPrinting([System.Runtime.InteropServices.In] float scaleFactor);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void EndPrinting();

  /// <summary>
  /// Mouse handlers from here on take integer x and y and return bools.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnLButtonDblClk([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);

  /// <summary>
  /// OnSize reuses the x, y, w and h rectangle shape of Draw.
  /// </summary>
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
  /// Unlike the integer mouse handlers, this takes six doubles, read as a start point (xs, ys, zs)
  /// and a direction (xd, yd, zd) by their names.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMouseMoveRay([System.Runtime.InteropServices.In] double xs, [System.Runtime.InteropServices.In] double ys, [System.Runtime.InteropServices.In] double zs, [System.Runtime.InteropServices.In] double xd, [System.Runtime.InteropServices.In] double yd, [System.Runtime.InteropServices.In] double zd);

  /// <summary>
  /// The key arrives as a raw int code, and its meaning is decided natively.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnKey([System.Runtime.InteropServices.In] int key);

  /// <summary>
  /// OnRPick and OnPick share the same int-id signature and differ only in which entry point they
  /// call.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnRPick([System.Runtime.InteropServices.In] int id);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnPick([System.Runtime.InteropServices.In] int id);

  /// <summary>
  /// The viewport id, command id and model id below are all passed as plain ints.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnViewportActiveChanged([System.Runtime.InteropServices.In] int vportID);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnUserDefinedCmd([System.Runtime.InteropServices.In] int cmdID);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnImportModelCompleted([System.Runtime.InteropServices.In] int modID);

  /// <summary>
  /// The only handler here with no arguments.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnControlInitialized();

  /// <summary>
  /// OnMarkupComplete and OnMarkupDelete pass the markup as IUnknown, like InsertMarkup.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMarkupComplete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern bool OnMarkupDelete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object mk);

  /// <summary>
  /// Unlike InsertMarkup, this marshals its argument as an ISF_MarkupObj interface, so the object
  /// passed must implement it. It returns void, not bool.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ISF_MarkupObj newVal);

  /// <summary>
  /// Removes by int index, so callers need the index from the native collection rather than the
  /// object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Remove([System.Runtime.InteropServices.In] int index);

  /// <summary>
  /// Takes no argument and returns nothing. Unlike ClearMarkup, it reports no count.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void ClearMarkups();
}
