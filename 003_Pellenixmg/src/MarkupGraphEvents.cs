/*
 * Wraps a COM connection-point container for markup graph events. The constructor casts the
 * supplied object to UCOMIConnectionPointContainer. Init then looks up the connection point for a
 * fixed interface ID and creates the sink-helper list; both fields stay null until Init runs.
 */
namespace Pellenix.mg {


[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
public sealed class _IMarkupGraphEvents_SinkHelper : _IMarkupGraphEvents 
{  
  /// <summary>
  /// Set to zero by the constructor; nothing in this class assigns another value.
  /// </summary>
  public int m_dwCookie;

  internal _IMarkupGraphEvents_SinkHelper()
  {
    m_dwCookie = 0;
  }
}


internal sealed class _IMarkupGraphEvents_EventProvider : _IMarkupGraphEvents_Event, System.IDisposable
{
  private System.Runtime.InteropServices.UCOMIConnectionPointContainer  m_ConnectionPointContainer;
  private System.Collections.ArrayList m_aEventSinkHelpers;
  private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

  private void Init()
  {
    System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
    System.Guid iid = new System.Guid ("{0B14AB8A-879C-4FFA-80E5-071E29A85267}");
    // A failing HRESULT surfaces as an exception, so m_ConnectionPoint is assigned only when the
    // lookup succeeds.
    m_ConnectionPointContainer.FindConnectionPoint (ref iid, out pICP);
    m_ConnectionPoint = pICP;
    m_aEventSinkHelpers = new System.Collections.ArrayList();
  }
  
  public _IMarkupGraphEvents_EventProvider(object container)
  {
    // The cast throws InvalidCastException if the object lacks the interface.
    m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer )container;
  }
  
  public void Dispose()
  {
    // Disposal only suppresses finalization; it does not touch m_ConnectionPoint or
    // m_aEventSinkHelpers.
    System.GC.SuppressFinalize(this);
  }   
}
}
