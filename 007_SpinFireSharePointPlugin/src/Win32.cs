using System;

namespace SpinFireSharePointPlugin
{
	/// <summary>
    /// Win32 Functions
	/// </summary>
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        public const uint SHGFI_LARGEICON = 0x0;
        public const uint SHGFI_SMALLICON = 0x1;
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        static public System.Drawing.Image GetSmallFileIcon(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            // With SHGFI_USEFILEATTRIBUTES the shell picks the icon from the name and the given
            // attribute alone, so the file does not have to exist. A name such as "x.pdf" is
            // enough.
            uint flags = SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES;
            // The size argument tells the shell how large the SHFILEINFO buffer is.
            SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            // ToBitmap returns a separate image built from the icon handle, which the shell
            // created for the caller and is destroyed here.
            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the big file icon.
        /// </summary>
        /// <param name="fileName">the current file name.</param>
        /// <returns>the image of the current file's icon.</returns>
        static public System.Drawing.Image GetBigFileIcon(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES;
            SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the folder icon.
        /// </summary>
        /// <param name="folderName">the current folder name.</param>
        /// <returns>the image of the current folder's icon.</returns>
        static public System.Drawing.Image GetSmallFolderIcon(string folderName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES;
            // Passing FILE_ATTRIBUTE_DIRECTORY with USEFILEATTRIBUTES gives the generic folder
            // icon whatever the name.
            SHGetFileInfo(folderName, FILE_ATTRIBUTE_DIRECTORY, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }

        /// <summary>
        /// Get the big folder icon.
        /// </summary>
        /// <param name="folderName">the current folder name.</param>
        /// <returns>the image of the current folder's icon.</returns>
        static public System.Drawing.Image GetBigFolderIcon(string folderName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES;
            SHGetFileInfo(folderName, FILE_ATTRIBUTE_DIRECTORY, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(SHFILEINFO)), flags);

            System.Drawing.Image image = System.Drawing.Icon.FromHandle(shfi.hIcon).ToBitmap();
            DestroyIcon(shfi.hIcon);
            return image;
        }
    }
}
