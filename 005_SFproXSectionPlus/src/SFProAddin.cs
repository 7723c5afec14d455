/*
 * COM add-in for SpinFire Pro through IDTExtensibility2: OnConnection keeps the host application,
 * OnStartupComplete runs CustomizeSFProUI and OnDisconnection drops the application reference.
 * Command-bar clicks carrying m_xSecPlusID open an XSectionPlusDlg on the current view, and the
 * view's mouse actions switch the button's enabled state.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Pellenix.SpinFirePro;
using Extensibility;

namespace SFproXSectionPlus
{
    [GuidAttribute("F60D4D0B-210A-4e10-9E8E-1CB34C127877")]
    [ProgId("SFproXSectionPlus.SFProAddin")]  //name e.g everybody must use SFProAddin to load this class
    public partial class SFProAddin : IDTExtensibility2
    {
        Pellenix.SpinFirePro.Application m_spinfireApp = null;
        Pellenix.XView3D.XView m_currentXV = null;
        ISFCommandBarControl m_xSectionPlusBt;

        /// <summary>
        /// Control id that m_spinfireApp_CommandBarBeforeExecute matches against; it is 0 until
        /// set.
        /// </summary>
        protected int m_xSecPlusID = 0;
        public SFProAddin() { }

        #region IDTExtensibility2 Members

        public void Connect()
        {

        }

        public void OnConnection(object application,
            ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            m_spinfireApp = application as Pellenix.SpinFirePro.Application;
        }

        public void OnStartupComplete(ref Array custom)
        {
            CustomizeSFProUI();
        }

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            m_spinfireApp = null;
        }

        public void OnAddInsUpdate(ref Array custom)
        {

        }

        public void OnBeginShutdown(ref Array custom)
        {

        }
        #endregion


        /// <summary>
        /// Receives every command-bar click and acts only on the id in m_xSecPlusID, showing the
        /// dialog modally with m_currentXV and disposing it once closed; handled is not changed.
        /// </summary>
        private void m_spinfireApp_CommandBarBeforeExecute(int ctrlID, ref bool handled)
        {
            if (ctrlID != m_xSecPlusID)
                return;
            XSectionPlusDlg xsectionPlusDlg = new XSectionPlusDlg(this.m_currentXV);
            xsectionPlusDlg.ShowDialog();
            xsectionPlusDlg.Dispose();
        }

        protected void m_currentXV_XSectionChanged(int viewID)
        {
            if (viewID != 0)
            {
            }
        }

        /// <summary>
        /// Only the two exact action strings change the button; any other string, or no current
        /// view, leaves it as it is.
        /// </summary>
        private void m_currentXV_MouseAction(string actionName)
        {
            if (m_currentXV == null)
                return;

            switch (actionName)
            {
                case "XSECTION_ENABLED":
                    m_xSectionPlusBt.enabled = true;
                    break;
                case "XSECTION_DISABLED":
                    m_xSectionPlusBt.enabled = false;
                    break;
                default:
                    break;
            }
        }
    }
}
