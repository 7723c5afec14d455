// Stand-in of the host's add-in contract (the Extensibility interop library): the interface every
// add-in class implements and the two enums passed to it. Not the real library.
using System;

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1, ext_cm_External = 2, ext_cm_CommandLine = 3 }

    public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1 }

    public interface IDTExtensibility2
    {
        void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}
