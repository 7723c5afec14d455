/*
 * Declares four COM dual interfaces that let managed code drive markup objects owned by an
 * external COM server: a two-point draft angle, a three-point angle, a three-point circle and a
 * bounding box. Every interface shares one core of members (type name, position, XML load and
 * save, colour, text and font, system id, delete, visibility, reference frame, and the XLine text
 * pair) and adds its own geometry setters. Callers obtain an instance from the server and cast it
 * to one of these interfaces, after which each call is forwarded to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Pellenix.mg
{
	/// <summary>
	/// ComImport with this Guid binds the interface to the server's IID, and InterfaceIsDual lets
	/// calls go through the vtable or through IDispatch. For vtable calls, member order and
	/// signatures must match the server's layout, so reordering, inserting or removing members
	/// misroutes calls.
	/// </summary>
	[ComImport, Guid("EE20576A-7BAA-4E32-8E2A-F952CAA83865"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISF_Markup2PtDraftAngle
	{
		/// <summary>
		/// Through a reference typed as this interface, GetType reaches the COM method at DispId
		/// 100. Through an object-typed reference, the same call resolves to System.Object.GetType
		/// instead.
		/// </summary>
		[DispId(100)]
		string GetType();

		[DispId(110)]
		void SetPosition([In] double x, [In] double y, [In] double z);

		[DispId(120)]
		void loadXML([In] string xmlText);

		[DispId(121)]
		string GetXML();

		[DispId(130)]
		void SetColor([In] double r, [In] double g, [In] double b);

		[DispId(132)]
		void SetXText([In] string text);

		[DispId(133)]
		string GetXText();

		[DispId(134)]
		void SetXTextFont([In] string face, [In] int size, [In] string style);

		/// <summary>
		/// The first and second points together with the SetDirection string define the angle that
		/// ComputeAngle returns as a double.
		/// </summary>
		[DispId(202)]
		void SetFirstPoint([In] double x, [In] double y, [In] double z);

		[DispId(203)]
		void SetSecondPoint([In] double x, [In] double y, [In] double z);

		[DispId(204)]
		void SetDirection([In] string type);

		[DispId(300)]
		void SetFlipAngle([In] bool value);

		[DispId(301)]
		bool GetFlipAngle();

		[DispId(400)]
		int GetSystemID();

		[DispId(401)]
		void Delete();

		[DispId(410)]
		string GetDirection();

		[DispId(415)]
		void SetVisible([In] bool flag);

		[DispId(416)]
		bool GetVisible();

		/// <summary>
		/// The frame argument is marshalled as an IDispatch pointer, so it must be a COM object
		/// that supports late binding; the bool result comes back from the server.
		/// </summary>
		[DispId(450)]
		bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);

		[DispId(455)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetReferenceFrame();

		[DispId(460)]
		double ComputeAngle();

		[DispId(470)]
		void SetXLine([In] string text);

		[DispId(471)]
		string GetXLine();
	}
	/// <summary>
	/// Shares most DispIds with the draft-angle interface, but 204 here is SetVertexPoint instead
	/// of SetDirection. Dispatch ids are scoped to each interface, so equal numbers in different
	/// interfaces do not conflict.
	/// </summary>
	[ComImport, Guid("FAB60598-87AC-44D2-994D-0FF67124E80F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISF_Markup3PtAngle
	{
		[DispId(100)]
		string GetType();

		[DispId(110)]
		void SetPosition([In] double x, [In] double y, [In] double z);

		[DispId(120)]
		void loadXML([In] string xmlText);

		[DispId(121)]
		string GetXML();

		[DispId(130)]
		void SetColor([In] double r, [In] double g, [In] double b);

		[DispId(132)]
		void SetXText([In] string text);

		[DispId(133)]
		string GetXText();

		[DispId(134)]
		void SetXTextFont([In] string face, [In] int size, [In] string style);

		/// <summary>
		/// The angle is defined by the first and second points about the vertex point.
		/// </summary>
		[DispId(202)]
		void SetFirstPoint([In] double x, [In] double y, [In] double z);

		[DispId(203)]
		void SetSecondPoint([In] double x, [In] double y, [In] double z);

		[DispId(204)]
		void SetVertexPoint([In] double x, [In] double y, [In] double z);

		[DispId(300)]
		void SetFlipAngle([In] bool value);

		[DispId(301)]
		bool GetFlipAngle();

		[DispId(400)]
		int GetSystemID();

		[DispId(401)]
		void Delete();

		[DispId(415)]
		void SetVisible([In] bool flag);

		[DispId(416)]
		bool GetVisible();

		[DispId(450)]
		bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);

		[DispId(455)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetReferenceFrame();

		[DispId(460)]
		double ComputeAngle();

		[DispId(470)]
		void SetXLine([In] string text);

		[DispId(471)]
		string GetXLine();
	}
	/// <summary>
	/// The circle is defined by three separate point setters, and ComputeRadius returns the derived
	/// radius as a double.
	/// </summary>
	[ComImport, Guid("7DFF7786-D34E-418A-87A1-084BC64A9BC0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISF_Markup3PtCircle
	{
		/// <summary>
		/// In this interface and the bounding box, GetType uses DispId 101, while both angle
		/// interfaces use 100. Late-bound callers must use the id of the interface they hold.
		/// </summary>
		[DispId(101)]
		string GetType();
		[DispId(110)]
		void SetPosition([In] double x, [In] double y, [In] double z);
		[DispId(120)]
		void loadXML([In] string xmlText);
		[DispId(121)]
		string GetXML();
		[DispId(130)]
		void SetColor([In] double r, [In] double g, [In] double b);
		[DispId(132)]
		void SetXText([In] string text);
		[DispId(133)]
		string GetXText();
		[DispId(134)]
		void SetXTextFont([In] string face, [In] int size, [In] string style);
		[DispId(211)]
		void SetPoint1([In] double x, [In] double y, [In] double z);
		[DispId(212)]
		void SetPoint2([In] double x, [In] double y, [In] double z);
		[DispId(213)]
		void SetPoint3([In] double x, [In] double y, [In] double z);
		/// <summary>
		/// CType is passed through as a plain int, and this interface checks no range on it.
		/// </summary>
		[DispId(300)]
		void SetCType([In] int value);
		[DispId(301)]
		int GetCType();
		[DispId(400)]
		int GetSystemID();
		[DispId(401)]
		void Delete();
		[DispId(415)]
		void SetVisible([In] bool flag);
		[DispId(416)]
		bool GetVisible();
		[DispId(450)]
		bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
		[DispId(455)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetReferenceFrame();
		[DispId(460)]
		double ComputeRadius();
		[DispId(470)]
		void SetXLine([In] string text);
		[DispId(471)]
		string GetXLine();
	}
	/// <summary>
	/// Takes separate X, Y and Z position setters and a scene node instead of geometry points, and
	/// has no Compute method.
	/// </summary>
	[ComImport, Guid("1FC1421C-BC2A-4253-9BC9-7C4EB83068DC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISF_MarkupBoundBox
	{
		[DispId(101)]
		string GetType();
		[DispId(110)]
		void SetPosition([In] double x, [In] double y, [In] double z);
		[DispId(120)]
		void loadXML([In] string xmlText);
		[DispId(121)]
		string GetXML();
		[DispId(130)]
		void SetColor([In] double r, [In] double g, [In] double b);
		[DispId(132)]
		void SetXText([In] string text);
		[DispId(133)]
		string GetXText();
		[DispId(134)]
		void SetXTextFont([In] string face, [In] int size, [In] string style);
		[DispId(140)]
		void SetXPosition([In] double x, [In] double y, [In] double z);
		[DispId(141)]
		void SetYPosition([In] double x, [In] double y, [In] double z);
		[DispId(142)]
		void SetZPosition([In] double x, [In] double y, [In] double z);
		/// <summary>
		/// The node is marshalled as IUnknown rather than IDispatch, so the object passed only
		/// needs to be a COM object; it does not need late-binding support.
		/// </summary>
		[DispId(201)]
		void SetNode([In, MarshalAs(UnmanagedType.IUnknown)] object node);
		[DispId(400)]
		int GetSystemID();
		[DispId(401)]
		void Delete();
		[DispId(415)]
		void SetVisible([In] bool flag);
		[DispId(416)]
		bool GetVisible();
		[DispId(450)]
		bool SetReferenceFrame([In, MarshalAs(UnmanagedType.IDispatch)] object id);
		[DispId(455)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetReferenceFrame();
		/// <summary>
		/// XLine is a separate text pair from XText, with its own DispIds 470 and 471 in every
		/// interface here.
		/// </summary>
		[DispId(470)]
		void SetXLine([In] string text);
		[DispId(471)]
		string GetXLine();
	}
}
