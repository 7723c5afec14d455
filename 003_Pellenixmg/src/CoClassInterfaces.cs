using System.Runtime.InteropServices;

namespace Pellenix.mg
{
    /// <summary>
    /// The coclass interfaces that the type library importer writes beside each creatable class: each
    /// carries the IID of its class's default interface and names the class, so that "new" on the
    /// interface creates the class. They add no member of their own.
    /// </summary>
    [ComImport, Guid("EE0D6CE2-6FCC-4ED2-8DE7-81D3C47BB7C5"), CoClass(typeof(SF_MarkupDistanceClass))]
    public interface SF_MarkupDistance : ISF_MarkupDistance { }

    [ComImport, Guid("8CAA2BC8-CCBD-439E-8926-77A1F5142E7C"), CoClass(typeof(SF_MarkupVertexClass))]
    public interface SF_MarkupVertex : ISF_MarkupVertex { }

    [ComImport, Guid("EE20576A-7BAA-4E32-8E2A-F952CAA83865"), CoClass(typeof(SF_Markup2PtDraftAngleClass))]
    public interface SF_Markup2PtDraftAngle : ISF_Markup2PtDraftAngle { }

    [ComImport, Guid("FAB60598-87AC-44D2-994D-0FF67124E80F"), CoClass(typeof(SF_Markup3PtAngleClass))]
    public interface SF_Markup3PtAngle : ISF_Markup3PtAngle { }

    [ComImport, Guid("7DFF7786-D34E-418A-87A1-084BC64A9BC0"), CoClass(typeof(SF_Markup3PtCircleClass))]
    public interface SF_Markup3PtCircle : ISF_Markup3PtCircle { }

    [ComImport, Guid("1FC1421C-BC2A-4253-9BC9-7C4EB83068DC"), CoClass(typeof(SF_MarkupBoundBoxClass))]
    public interface SF_MarkupBoundBox : ISF_MarkupBoundBox { }

    [ComImport, Guid("CDB4F7AE-C0DF-4A43-A708-F56C228269F4"), CoClass(typeof(SF_MarkupDatumClass))]
    public interface SF_MarkupDatum : ISF_MarkupDatum { }

    [ComImport, Guid("9E50B8E4-A891-4097-B999-72ADC048F192"), CoClass(typeof(SF_MarkupFreeEdgeClass))]
    public interface SF_MarkupFreeEdge : ISF_MarkupFreeEdge { }

    [ComImport, Guid("8A2AFFE8-CF50-4D22-977D-8B51A28FDD37"), CoClass(typeof(SF_MarkupMassPropertiesClass))]
    public interface SF_MarkupMassProperties : ISF_MarkupMassProperties { }

    [ComImport, Guid("5991FD1F-CF9C-4C23-BA74-A68B4C4E1ABE"), CoClass(typeof(SF_MarkupNoteClass))]
    public interface SF_MarkupNote : ISF_MarkupNote { }

    [ComImport, Guid("8ADECD30-B290-41CE-AEDC-F41EE4F7BF44"), CoClass(typeof(SF_MarkupGDTClass))]
    public interface SF_MarkupGDT : ISF_MarkupGDT { }

    [ComImport, Guid("C9A7BACE-60FF-490B-84B9-08AC68752C8E"), CoClass(typeof(MarkupGraphClass))]
    public interface MarkupGraph : IMarkupGraph, _IMarkupGraphEvents_Event { }

    [ComImport, Guid("42356847-62BE-483A-8CE1-59F0B1761D70")]
    public interface MG_MKState : IMG_MKState { }

    /// <summary>
    /// The markup graph's event interface (the connection point that _IMarkupGraphEvents_EventProvider
    /// looks up by this IID). It declares no event.
    /// </summary>
    [ComImport, Guid("0B14AB8A-879C-4FFA-80E5-071E29A85267"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMarkupGraphEvents { }

    /// <summary>The managed event side of _IMarkupGraphEvents, served by its event provider.</summary>
    [ComEventInterface(typeof(_IMarkupGraphEvents), typeof(_IMarkupGraphEvents_EventProvider)), ComVisible(false)]
    public interface _IMarkupGraphEvents_Event { }

    /// <summary>The XML DOM node of the system's XML parser, passed through as an interface pointer.</summary>
    [ComImport, Guid("2933BF80-7B36-11D2-B20E-00C04F983E60"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IXMLDOMNode { }

    /// <summary>The 3D view's mouse and key event sink, implemented by the markups.</summary>
    public interface IXV_UserEventSink { }

    /// <summary>The 3D view's scene event sink, implemented by the markups.</summary>
    public interface IXV_SFEventSink { }
}
