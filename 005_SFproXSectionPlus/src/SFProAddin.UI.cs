using Pellenix.SpinFirePro;

namespace SFproXSectionPlus
{
    public partial class SFProAddin
    {
        /// <summary>
        /// Adds the XSection Plus button to the "Standard" bar, disabled until the view reports a
        /// cross-section, and hooks the application and view events. The button is created before
        /// MouseAction is hooked, since that handler enables it.
        /// </summary>
        private void CustomizeSFProUI()
        {
            m_xSecPlusID = m_spinfireApp.GetUniqueCommandBarID();

            SFCommandBar toolbar = (SFCommandBar)m_spinfireApp.CommandBars[1];
            m_xSectionPlusBt = (ISFCommandBarControl)toolbar.Controls.Add(1, m_xSecPlusID, "XSection Plus", toolbar.Controls.Count + 1);
            m_xSectionPlusBt.enabled = false;

            m_spinfireApp.CommandBarBeforeExecute += m_spinfireApp_CommandBarBeforeExecute;

            m_currentXV = m_spinfireApp.ActiveDocument.XView;
            m_currentXV.MouseAction += m_currentXV_MouseAction;
            m_currentXV.XSectionChanged += m_currentXV_XSectionChanged;
        }
    }
}
