namespace Pellenix.mg {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Summary:
    //     Markup Note
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("01FCF8BE-C0FD-40A8-9BBE-79B4358CF737")]
    public class SF_MarkupNoteClass : ISF_MarkupNote, SF_MarkupNote, ISF_Markup, IXV_UserEventSink, IXV_SFEventSink, ISF_MarkupObj {
        // Summary:
        //     GetType returns markup name (MarkupNote)
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public extern virtual string GetType();
        //
        // Summary:
        //     Set position of note
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetPosition([In] double x, [In] double y, [In] double z);
        //
        // Summary:
        //     Load markup from xml fragment
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public extern virtual void loadXML([In] [MarshalAs(UnmanagedType.BStr)] string xmlText);
        //
        // Summary:
        //     Get xml fragment with current content
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetXML();
        //
        // Summary:
        //     Color of point
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetColor([In] double r, [In] double g, [In] double b);
        //
        // Summary:
        //     Sets any string to show
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetXText([In] [MarshalAs(UnmanagedType.BStr)] string text);
        //
        // Summary:
        //     Returns current String
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetXText();
        //
        // Summary:
        //     Font for XText:: SetFont("Tahoma",14,"Default")   //
        //
        // Parameters:
        //   style:
        //     - "Default", "Bold", "Italic", "Underline"
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetXTextFont([In] [MarshalAs(UnmanagedType.BStr)] string face, [In] int size, [In] [MarshalAs(UnmanagedType.BStr)] string style);
        //
        // Summary:
        //     Sets the point position for marker.
        //
        // Remarks:
        //     MarkupLine object: you can use it instead of SetCoord2 method. MarkupPolyline
        //     object: you can use it instead of SetCoord3 method.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        public extern virtual void SetPoint([In] double x, [In] double y, [In] double z);
        //
        // Summary:
        //     Sets the text for this label.
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetText([In] [MarshalAs(UnmanagedType.BStr)] string labelText);
        //
        // Summary:
        //     Returns the object Id used as asociated object when the markup object was
        //     created.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(400)]
        public extern virtual int GetSystemID();
        //
        // Summary:
        //     Delete search object.
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Delete();
        //
        // Summary:
        //     Sets point on or off.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(410)]
        public extern virtual void SetWithoutPoint([In] bool v);
        //
        // Summary:
        //     Set visible or not.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(415)]
        public extern virtual void SetVisible([In] bool flag);
        //
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(416)]
        public extern virtual bool GetVisible();
        //
        // Summary:
        //     Sets reference frame for a markup object (can be model).
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(450)]
        public extern virtual bool SetReferenceFrame([In] [MarshalAs(UnmanagedType.IDispatch)] object id);
        //
        // Summary:
        //     Returns the object reference frame.
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(455)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object GetReferenceFrame();
        //
        // Summary:
        //     Sets the temporary text shown on the window for this markup element.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(460)]
        public extern virtual void SetTemporaryText([In] [MarshalAs(UnmanagedType.BStr)] string tmpText);
        //
        // Summary:
        //     Sets the text for this label using a RTF string.
        [DispId(461)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetRTFText([In] [MarshalAs(UnmanagedType.BStr)] string rtfText);
        //
        // Summary:
        //     Sets local coordinate system for this label (useful when using local text
        //     three dimensional text).
        [DispId(462)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetPlane([In] double baseX, [In] double baseY, [In] double baseZ, [In] double upX, [In] double upY, [In] double upZ);
        //
        // Summary:
        //     Used mainly for SF_MarkupLabel objects, to specify that the text is shown
        //     directly in the scene (like z-buffer ignore).
        [DispId(463)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DisplayIn3D([In] bool flag);
        //
        // Summary:
        //     Sets any string to show on XLine.
        [DispId(470)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetXLine([In] [MarshalAs(UnmanagedType.BStr)] string text);
        //
        // Summary:
        //     Returns current String in XLine's Children.
        [DispId(471)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetXLine();
        //
        // Summary:
        //     Mixes serialiation:: TWO object serialized XML fragments result in HALF using
        //     t. when "t" is 0.f : 1.f showing the 2nd object.
        //
        // Parameters:
        //   firstXmlNode:
        //     The first object (value of t is 0.f)
        //
        //   secondXmlNode:
        //     The second object (value of t is 1.f)
        //
        // Returns:
        //     return if input the parameters well, returns true
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool xmlMixParse([In] double t, [In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode firstXmlNode, [In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode secondXmlNode);
        //
        // Summary:
        //     sets user id
        //
        // Parameters:
        //   name:
        //     name for setting
        //
        // Returns:
        //     succeeded to input -> non zero value
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int SetUserID([In] [MarshalAs(UnmanagedType.BStr)] string name);
        //
        // Summary:
        //     returns Markup ID
        //
        // Returns:
        //     markup ID
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int GetID();
        //
        // Summary:
        //     loads markup from xml node.
        //
        // Parameters:
        //   xmlNode:
        //     about xml node
        //
        // Returns:
        //     returns if loads successfully
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool xmlParse([In] [MarshalAs(UnmanagedType.Interface)] IXMLDOMNode xmlNode);
        //
        // Summary:
        //     Query if the markup is being editing
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetEditing();
        //
        // Summary:
        //     Query the box including the markup.(xmin,ymin,xmax,ymay)
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetLimits(out double xmin, out double ymin, out double zmin, out double xmax, out double ymax, out double zmax);
        //
        // Summary:
        //     notifies markup that it is updated
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Update();
        //
        // Summary:
        //     Query if markup is deleted
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetDeleteFlag();
        //
        // Summary:
        //     Call when markup is deleted
        //
        // Remarks:
        //     Note: have to call this when markup is deleted before applying "Delete" operation
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetDeletedFlag([In] bool df);
        //
        // Summary:
        //     Call when editing mode by mouse
        //
        // Parameters:
        //   inEditFlag:
        //     configutes Editing flag
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GoMouseEditing([In] bool inEditFlag);
        //
        // Summary:
        //     Call when editing mode by other action like pause button or stop button
        //
        // Parameters:
        //   inEditFlag:
        //     configutes Editing flag
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GoEditing([In] bool inEditFlag);
        //
        // Summary:
        //     Query if xtext is changed by autocomplete
        //
        // Remarks:
        //     Note: It is only called when markup has XTEXT
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool StopAutocomplete();
        //
        // Summary:
        //     Query if xtext is returned back to its original text
        //
        // Remarks:
        //     Note: It is only called when markup has XTEXT
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool StartAutocomplete();
        //
        // Summary:
        //     Returns Markup Type (one of markup types)
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual short type();
        //
        // Summary:
        //     Returns Markup Type
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string TypeSTR();
        //
        // Summary:
        //     Main Info of markup object
        //
        // Parameters:
        //   mg:
        //     SF_MarkupManager2
        //
        //   xv:
        //     XVUser
        //
        //   sg2:
        //     SG2
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool Init([In] [MarshalAs(UnmanagedType.IUnknown)] object mg, [In] [MarshalAs(UnmanagedType.IUnknown)] object xv, [In] [MarshalAs(UnmanagedType.IUnknown)] object sg2);
        //
        // Summary:
        //     Query if the markup is available
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool CheckComplete();
        //
        // Summary:
        //     Draw a markup object in 2D
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Draw([In] bool forceDrawing, [In] int x, [In] int y, [In] int w, [In] int h);
        //
        // Summary:
        //     query is the x and y coordinates is inside of markup
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool CheckCoordinates([In] int x, [In] int y);
        //
        // Summary:
        //     query is the x and y coordinates is inside of markup
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool CheckCoordLink([In] int x, [In] int y, [Out] [MarshalAs(UnmanagedType.BStr)] out string urlAddr);
        //
        // Summary:
        //     Query if position is locked
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetPositionLock();
        //
        // Summary:
        //     Returns UserID
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetUserID();
        //
        // Summary:
        //     Xml fragment to serialize object attributtes
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual string GetXMLFragment();
        //
        // Summary:
        //     Query true if markup stays front of transparent objects (must be visible)
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetStayFront();
        //
        // Summary:
        //     Call back method for content when the mouse pointer is double clicked on
        //     the object that belongs to a control.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnLButtonDblClk([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method for resizing the object
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        //
        //   w:
        //     w width
        //
        //   h:
        //     h height
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnSize([In] int x, [In] int y, [In] int w, [In] int h);
        //
        // Summary:
        //     Call back method when the right mouse pointer is released on the object
        //         that
        //     belongs to a control.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnRButtonUp([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method when the right mouse pointer is pressed on the object that
        //
        //     belongs to a control.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnRButtonDown([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method when the left mouse pointer is released on the object that
        //
        //     belongs to a control.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnLButtonUp([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method for the left mouse when the left mouse pointer is pressed
        //
        //
        //     on the object that belongs to a control.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnLButtonDown([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method for responding to a mouse move.
        //
        // Parameters:
        //   x:
        //     x position of mouse pointer
        //
        //   y:
        //     y position of mouse pointer
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnMouseMove([In] int x, [In] int y);
        //
        // Summary:
        //     Call back method to get a world coordinates on ray when mouse is move.
        //
        // Parameters:
        //   xs:
        //     x of ray origin
        //
        //   ys:
        //     y of ray origin
        //
        //   zs:
        //     z of ray origin
        //
        //   xd:
        //     x of ray end
        //
        //   yd:
        //     y of ray end
        //
        //   zd:
        //     z of ray end
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnMouseMoveRay([In] double xs, [In] double ys, [In] double zs, [In] double xd, [In] double yd, [In] double zd);
        //
        // Summary:
        //     Call back method for responding to keying from user with the keycode.
        //
        // Parameters:
        //   key:
        //     Key code
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnKey([In] int key);
        //
        // Summary:
        //     Call back method when the right mouse is picked on the object that belongs
        //     to
        //     a control.
        //
        // Parameters:
        //   id:
        //     ID of object in 3D scene
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnRPick([In] int id);
        //
        // Summary:
        //     Call back method when the left mouse is picked on the object that belongs
        //     to
        //     a control.
        //
        // Parameters:
        //   id:
        //     ID of object in 3D scene
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnPick([In] int id);
        //
        // Summary:
        //     Call back method when the Viewport Changed
        //
        // Parameters:
        //   vportID:
        //     active viewport ID
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnViewportActiveChanged([In] int vportID);
        //
        // Summary:
        //     Call back method when the User defined command button is received.
        //
        // Parameters:
        //   cmdID:
        //     Command ID
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnUserDefinedCmd([In] int cmdID);
        //
        // Summary:
        //     Call back method when importing the model was completed.
        //
        // Parameters:
        //   modID:
        //     ID of imported model
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnImportModelCompleted([In] int modID);
        //
        // Summary:
        //     Call back method when initialize rendering device completed.!
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnControlInitialized();
        //
        // Summary:
        //     Call back method when all markup object creation is completed
        //
        // Parameters:
        //   mk:
        //     markup object that is completed
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnMarkupComplete([In] [MarshalAs(UnmanagedType.IUnknown)] object mk);
        //
        // Summary:
        //     Call back method when markup object is deleted
        //
        // Parameters:
        //   mk:
        //     markup that is deleted
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool OnMarkupDelete([In] [MarshalAs(UnmanagedType.IUnknown)] object mk);
        /// <summary>
        /// Explicit implementation of the read-only id property, so it is reachable only through an
        /// ISF_MarkupObj reference; on an SF_MarkupNoteClass variable, cast to ISF_MarkupObj first.
        /// It has no setter and no managed body, because on this ComImport class the runtime
        /// forwards the getter to the COM object. The class lists ISF_MarkupObj among its
        /// interfaces, so removing this getter stops the class from compiling.
        /// </summary>
        extern int ISF_MarkupObj.id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }
}
