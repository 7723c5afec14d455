// Stand-in of the viewer's automation library (Pellenix.SpinFirePro): the handle of the viewer's
// main window, which add-ins take as the owner of their own windows. Not the real library.
namespace Pellenix.SpinFirePro
{
    public partial interface ISFApplication
    {
        /// <summary>The main window's handle; 0 before the window exists.</summary>
        int hWnd { get; }
    }

    public partial class ApplicationClass
    {
        /// <summary>The host window (it sets itself here).</summary>
        public System.Windows.Forms.IWin32Window MainWindow { get; set; }

        public int hWnd { get { return MainWindow != null ? (int)MainWindow.Handle : 0; } }
    }
}
