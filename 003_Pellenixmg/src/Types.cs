/*
 * Declares the enumerations and COM interface bindings through which managed code drives a native
 * markup engine. IMarkupGraph creates, parses, looks up, walks, draws and prints markups, and
 * ISF_Markup and ISF_Markup2 read and change a single markup. IMG_MKState is set from an XML node,
 * a name and an integer, and hands back an ID and a node. Markups come back from the graph as
 * plain IUnknown objects that callers cast to the markup interfaces, while XML crosses as IUnknown
 * or IXMLDOMNode.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Pellenix.mg
{
  #region ENUMERATED TYPES
  //
  // ENUMERATED TYPES
  //
  public enum DOMNodeType :int
  {
    /// <summary>
    /// Values follow the standard DOM nodeType numbering, from 1 for element to 12 for notation, so
    /// an integer node type read from an XML DOM casts straight to this enum. 0 is an extra value
    /// meaning no valid node. The int base keeps each value four bytes wide.
    /// </summary>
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
    NODE_NOTATION = 12
  };

  // TYPE OF GEOMETRIC TOLERANCE (GDT)
  public enum GDTType :int
  {
    /// <summary>
    /// Every member carries an explicit number, so inserting or reordering members leaves existing
    /// values unchanged. Renumbering one changes the meaning of any integer already stored or
    /// passed across.
    /// </summary>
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
    GDTPosition  = 10,
    GDTConcentricity = 11,
    GDTSymmetry = 12,
    GDTCircularRunout = 13,
    GDTTotalRunout = 14
  };

  // TYPE OF MODIFIER FOR GDT
  public enum GDTModifierType :int
  {
    /// <summary>
    /// Zero means no modifier, so a default-initialized field of this type reads as GDTMODNone; 1
    /// to 8 select a modifier.
    /// </summary>
    GDTMODNone = 0,
    GDTMODMax = 1,
    GDTMODMin = 2,
    GDTMODProj = 3,
    GDTMODFree = 4,
    GDTMODTfu = 5,
    GDTMODTangent = 6,
    GDTMODSt = 7,
    GDTMODArrow = 8
  };

  // TYPE OF GDTVALUE
  public enum GDTVALUEType :int
  {
    /// <summary>
    /// As with the other GDT enums, 0 is the none value that a default field takes, and 1 and 2
    /// select diameter or radius.
    /// </summary>
    GDTVALUENoType = 0,
    GDTVALUEDiameter = 1,
    GDTVALUERadius = 2
  };

  #endregion
}



namespace Pellenix.mg 
{
  #region INTERFACE TO EDIT ZONE OF THE MARKUP (ex: TEXT)
  /// <summary>
  /// ComImport with InterfaceIsIUnknown binds this to a native interface obtained by QueryInterface
  /// on the GUID. The runtime calls each method through a vtable slot in declaration order after
  /// the three IUnknown slots, so members must not be reordered or inserted.
  /// </summary>
  [ComImport]
  [Guid("42356847-62BE-483A-8CE1-59F0B1761D70")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IMG_MKState
  {
    /// <summary>
    /// VariantBool reads a 16-bit VARIANT_BOOL, where 0 becomes false and any other value true. The
    /// node parameter accepts any object at compile time because it crosses as bare IUnknown, yet
    /// GetXMLNode returns it typed as IXMLDOMNode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool Set([In][MarshalAs(UnmanagedType.IUnknown)] object xmlNode, [In][MarshalAs(UnmanagedType.BStr)] string name, [In] int mkid);
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetID();
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IXMLDOMNode GetXMLNode();
  }
  #endregion

  #region INTERFACE TO EDIT GRAPH OF MARKUPS (ex: TEXT)
  /// <summary>
  /// With 36 methods after the IUnknown slots 0 to 2, Interpolate sits in slot 3 and EndPrinting in
  /// slot 38. Moving one declaration shifts every slot after it, so calls would land on the wrong
  /// native method.
  /// </summary>
  [ComImport,
  InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
  Guid("C9A7BACE-60FF-490B-84B9-08AC68752C8E")]
  public interface IMarkupGraph
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Interpolate([In] double t, [In][MarshalAs(UnmanagedType.Interface)] MG_MKState firstMKState, [In][MarshalAs(UnmanagedType.Interface)] MG_MKState secondMKState);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Apply([In][MarshalAs(UnmanagedType.Interface)] MG_MKState mkState);
    /// <summary>
    /// Returns IUnknown typed as object. Callers cast it to the interface they need, and the cast
    /// runs QueryInterface, throwing InvalidCastException if the native object lacks that
    /// interface. The same holds for every object-returning method here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object xmlParseMkState([In][MarshalAs(UnmanagedType.IUnknown)] object xmlNode, [In][MarshalAs(UnmanagedType.BStr)] string name);
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object CreateNamedMarkup([In][MarshalAs(UnmanagedType.BStr)] string type, [In][MarshalAs(UnmanagedType.BStr)] string name);
    /// <summary>
    /// Two lookups exist because markups carry both an integer ID (ISF_Markup.GetID) and a string
    /// user ID (SetUserID and GetUserID). This one takes the integer and GetFromUserID the string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetFromID([In] int id);
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetFromUserID([In][MarshalAs(UnmanagedType.BStr)] string name);
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object CreateMarkup([In][MarshalAs(UnmanagedType.BStr)] string type);

    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object CreateMarkupXML([In][MarshalAs(UnmanagedType.BStr)] string type);

    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetCurrent();

    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object XmlParseMarkup([In][MarshalAs(UnmanagedType.IUnknown)] object xmlNode);

    /// <summary>
    /// The six out doubles arrive as min x, y, z followed by max x, y, z; callers need not
    /// initialize them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Update();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();


    /// <summary>
    /// Takes the markup as plain IUnknown, so a result of CreateMarkup or XmlParseMarkup can be
    /// passed back without casting.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool InsertMarkup([In][MarshalAs(UnmanagedType.IUnknown)] object mk);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawInEditing([In] int x, [In] int y, [In] int w, [In] int h);

    /// <summary>
    /// The rectangle is four ints (x, y, width, height), and flags is passed through as a plain
    /// int; ScanGraphicData takes the same five values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Draw([In] int flags, [In] int x, [In] int y, [In] int w, [In] int h);

    /// <summary>
    /// Failure reported through the VariantBool result reaches the caller as false rather than as
    /// an exception; only a failing HRESULT throws.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool Init([In][MarshalAs(UnmanagedType.IUnknown)] object xv, [In][MarshalAs(UnmanagedType.IUnknown)] object sg2);

    /// <summary>
    /// onLink has no MarshalAs, so in a COM interface it marshals as VARIANT_BOOL like the
    /// attributed returns. urlAddr comes back as a BSTR converted to string, and a null BSTR
    /// becomes null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CheckPosition([In] int x, [In] int y, out bool onLink, [MarshalAs(UnmanagedType.BStr)] out string urlAddr);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GoEditByMouse([In] int x, [In] int y);
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ClearMarkup([In][MarshalAs(UnmanagedType.BStr)] string markupType);

    /// <summary>
    /// GetNext takes no argument, so the walk position lives in the native graph. Start with
    /// GetFirst and then call GetNext repeatedly; two interleaved walks over the same graph share
    /// one position.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetFirst();
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetNext();

    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetUnder2DPos([In] int x, [In] int y);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetCompleteFlag();

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsInEditing();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopEditing();

    /// <summary>
    /// The print engine crosses as IUnknown; ISF_Markup2.ScanGraphicData has the same shape but
    /// takes a bool where this takes int flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ScanGraphicData([In] int flags, [In] int x, [In] int y, [In] int w, [In] int h, [In][MarshalAs(UnmanagedType.IUnknown)] object printEngine);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void HideXText();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetVolumePrecision([In] int volumePrecision);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateRelativeMarkups();
    /// <summary>
    /// Integer screen coordinates go in and a 3D point comes out through three doubles. The out
    /// values are copied back even when the result is false, so check the result before using x, y
    /// and z.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool PickPoint([In] int scrX, [In] int scrY, out double x, out double y, out double z);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetUnitMultiplier([In] double um);

    /// <summary>
    /// Declared as a pair with StopAlternateRenderingContext, as StartPrinting is with EndPrinting.
    /// StartPrinting's scale factor is a 32-bit float, unlike the doubles used elsewhere.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartAlternateRenderingContext();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopAlternateRenderingContext();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartPrinting([In] float scaleFactor);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EndPrinting();
  }
  #endregion


  #region INTERFACE TO EDIT  MARKUPS (ex: TEXT)
  /// <summary>
  /// ISF_Markup.GetXMLFragment returns a BSTR string, while ISF_Markup2's method of the same name
  /// returns IUnknown. They are separate slots on separate interfaces and cannot stand in for each
  /// other.
  /// </summary>
  [ComImport,
  Guid("7A0FA0A0-BF1F-45B7-8AAF-17B403143D35"),
  InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ISF_Markup
  {
    /// <summary>
    /// Unlike IMarkupGraph, this interface types XML nodes as IXMLDOMNode, so callers must pass an
    /// object exposing that interface rather than any object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool xmlMixParse([In] double t, [In][MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [In][MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);

    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int SetUserID([In][MarshalAs(UnmanagedType.BStr)] string name);

    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetID();

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool xmlParse([In][MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetEditing();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Update();
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetDeleteFlag();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDeletedFlag([In] bool df);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GoMouseEditing([In] bool inEditFlag);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GoEditing([In] bool inEditFlag);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool StopAutocomplete();
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool StartAutocomplete();
    /// <summary>
    /// Two type accessors sit side by side: type() returns a 16-bit short and TypeSTR a BSTR
    /// string. ISF_Markup2.GetType returns a 32-bit int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    short type();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string TypeSTR();

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool Init([In][MarshalAs(UnmanagedType.IUnknown)] object mg, [In][MarshalAs(UnmanagedType.IUnknown)] object xv, [In][MarshalAs(UnmanagedType.IUnknown)] object sg2);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CheckComplete();

    /// <summary>
    /// Here the first argument is a bool marshaled as VARIANT_BOOL, where IMarkupGraph.Draw takes
    /// an int flags value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CheckCoordinates([In] int x, [In] int y);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CheckCoordLink([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string urlAddr);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetPositionLock();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetUserID();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetXMLFragment();

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetStayFront();
  }

  /// <summary>
  /// Has its own GUID, so reaching it from an ISF_Markup reference takes a separate cast, which
  /// performs its own QueryInterface.
  /// </summary>
  [ComImport,
  Guid("82C5A36B-80DD-43D5-B5CC-EC2287134BF3"),
  InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ISF_Markup2
  {
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object GetXMLFragment();
    /// <summary>
    /// Getters and setters come in adjacent pairs, and each pair is two vtable slots, so the order
    /// within a pair matters as much as the order between pairs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetVisible();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetVisible([In] bool res);
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetStayFront2();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetStayFront2([In] bool res);
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetLockPosition();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLockPosition([In] bool res);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetHREF();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetHREF([In][MarshalAs(UnmanagedType.BStr)] string pVal);

    [return: MarshalAs(UnmanagedType.R8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetTransparency();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTransparency([In] double pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetUnit([In] int unit);
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetUnit();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Delete();

    /// <summary>
    /// Dates cross as six separate ints rather than a DateTime. To pass a DateTime d, use d.Year,
    /// d.Month, d.Day, d.Hour, d.Minute and d.Second; 2 PM, for example, becomes hour 14.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetCreationDate([In] int year, [In] int month, [In] int day, [In] int hour, [In] int minutes, [In] int seconds);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCreationDate(out int year, out int month, out int day, out int hour, out int minutes, out int seconds);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLastChangeDate([In] int year, [In] int month, [In] int day, [In] int hour, [In] int minutes, [In] int seconds);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLastChangeDate(out int year, out int month, out int day, out int hour, out int minutes, out int seconds);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetCreatorName();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetCreatorName([In][MarshalAs(UnmanagedType.BStr)] string name);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetChangerName();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetChangerName([In][MarshalAs(UnmanagedType.BStr)] string name);

    /// <summary>
    /// Colour goes in as three separate ints rather than one packed value, and charset and
    /// pitchandFamily are plain ints passed through unchanged. GetFont returns the same seven
    /// values as out parameters in the same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetFont([In][MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In] int red, [In] int green, [In] int blue, [In] int charset, [In] int pitchandFamily);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFont([MarshalAs(UnmanagedType.BStr)] out string face, out int size, out int red, out int green, out int blue, out int charset, out int pitchandFamily);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateLastChangeTime();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ScanGraphicData([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h, [In][MarshalAs(UnmanagedType.IUnknown)] object printEngine);
    /// <summary>
    /// The frame is marshaled as IDispatch, not IUnknown, so the object passed must expose
    /// IDispatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool SetReferenceFrame([In][MarshalAs(UnmanagedType.IDispatch)] object pRefSys);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateIfRelative();

    /// <summary>
    /// Like the font colour, the label colour is three separate ints in both directions.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLabelColor([In] int r, [In] int g, [In] int b);
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetLabelColor(out int r, out int g, out int b);

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool PickPoint([In] int scrX, [In] int scrY, out double x, out double y, out double z);

    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetType();

    [return: MarshalAs(UnmanagedType.VariantBool)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetEditable();
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetEditable([In] bool res);
  }

  #endregion


}
