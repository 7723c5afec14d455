/*
 * Wraps a raw window handle as an IWin32Window, so a native window can be passed where WinForms
 * expects an owner window.
 */
using System;
using System.Windows.Forms;

namespace ExplodedAssembly
{
	public class wndWrapper : IWin32Window
	{
        IntPtr _hwnd;

		public wndWrapper(IntPtr handle)
		{
            _hwnd = handle;
		}

        #region IWin32Window Members

        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }

        #endregion
    }
}
