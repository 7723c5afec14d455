/*
 * Host component for the SharePoint tab. CreateComponentWindow builds the DesignSharePageContent
 * control and passes its handle and the host's handle to Win32.SetParent. The first
 * ActivateWindow(true) after that sizes the splitter, subscribes the content to Communicate's log
 * events, refreshes the tree and focuses it. Later activations do nothing.
 */
using Pellenix.SpinFirePro;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SpinFireSharePointPlugin
{
    public class DesignSharePage: ISFComponent
    {
        bool isFirstActivate = true;
        DesignSharePageContent designSharePageContent;
        Pellenix.SpinFirePro.Application spinfireProApp;
        public DesignSharePage()
            : base()
        {
            this.spinfireProApp = null;
            this.isFirstActivate = true;
        }
        public DesignSharePage(Pellenix.SpinFirePro.Application spinfireApplication)
            : base()
        {
            this.spinfireProApp = spinfireApplication;
            this.isFirstActivate = true;
        }

        #region ISFComponent Members
        public void CreateComponentWindow(int hwndParent, out int hwndComponent)
        {
            designSharePageContent = new DesignSharePageContent(spinfireProApp);
            hwndComponent = designSharePageContent.Handle.ToInt32();
            Win32.SetParent(hwndComponent, hwndParent);
        }

        public string GetName()
        {
            return "DesignShare";
        }

        public string GetResourceDll()
        {
            return "SpinFireSharePointPlugin.dll";
        }

        public void ActivateWindow(bool activate)
        {
            // Requires CreateComponentWindow to have run first, since it uses
            // designSharePageContent. Advise comes before the refresh so that log events from the
            // refresh reach the content.
            if ((activate == true) && (isFirstActivate == true))
            {
                isFirstActivate = false;
                designSharePageContent.CalibrateSplitter();
                Communicate.Advise(designSharePageContent);
                designSharePageContent.GeneralRefreshTree();
                designSharePageContent.m_splitTree.Focus();
            }
        }

        public void TranslateAcceleratorW(ref tagMSG lpMsg, out bool translated)
        {
            // Every message is reported as translated without being examined.
            translated = true;
        }
        #endregion
    }
}
