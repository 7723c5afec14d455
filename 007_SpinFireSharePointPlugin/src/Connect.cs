/*
 * COM-visible add-in entry point that the host application loads through IDTExtensibility2 under
 * the given GUID and ProgId. OnConnection keeps the host Application. OnStartupComplete then
 * creates the SharePoint tab and registers it as a host component. OnDisconnection drops the host
 * reference.
 */
using System;
using Extensibility;
using System.Runtime.InteropServices;
using Pellenix.SpinFirePro;


namespace SpinFireSharePointPlugin
{
    [GuidAttribute("75D90692-EED7-473B-97D6-9DFBAAC27A25"), ComVisible(true), ProgId("SpinFireProSharePointPlugin.Connect")]
    public class Connect : Extensibility.IDTExtensibility2
    {
        private Application spinfireProApp;
        private DesignSharePage designSharePage;
        public Connect()
            : base()
        {
        }

        #region IDTExtensibility2 Members
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // as yields null when the host object is not an Application. OnStartupComplete would
            // then fail at Components.Add.
            spinfireProApp = application as Application;
        }
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            spinfireProApp = null;
        }
        public void OnAddInsUpdate(ref Array custom)
        {
        }
        public void OnStartupComplete(ref Array custom)
        {
            DesignSharePage sharePointTab = new DesignSharePage(spinfireProApp);
            spinfireProApp.Components.Add(sharePointTab);
        }
        public void OnBeginShutdown(ref Array custom)
        {
        }
        #endregion
    }
}
