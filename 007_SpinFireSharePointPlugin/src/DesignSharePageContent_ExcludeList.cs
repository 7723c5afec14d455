using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using Pellenix.SpinFirePro.Interop;

/// <remarks>
/// Content designer class.
/// </remarks>
namespace SpinFireSharePointPlugin 
{
	/// <summary>
	/// DesignSharePageContent :  It is designed to implement the main function of the plugin.
    ///		Wizard mode support.
	/// </summary>
	public partial class DesignSharePageContent : Form, ILogsEvents
	{
		/// <summary>
        /// check the url is excluded or not.
		/// </summary>
		/// <param name="fullUrl">the url to check</param>
		/// <returns>whether the url is excluded or not</returns>
		protected bool checkUrlInExcludeList(string fullUrl)
		{
            foreach (ExcludeListSettings sSetting in m_arrExcludeList)
            {
                if (sSetting.excludeURL == fullUrl)
                {
                    return true;
                }
            }
			return false;
		}

		/// <summary>
        /// clear exclude list
		/// </summary>
		protected void clearExcludeList()
		{
            // The store call runs right after the clear so the saved profile also ends up with an
            // empty exclude list. Server and filter settings are written back unchanged with it.
            m_arrExcludeList.Clear();

            SettingsProfileProcessor.StoreProfile(
                m_arrServerSettings, m_arrFilterSettings, m_arrExcludeList);
		}
	}
}
