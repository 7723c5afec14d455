/*
 * Declares the user32 calls, structures and constants used to talk to Windows common controls
 * directly. TV_HITTESTINFO and TVHit let code use SendMessage to ask a tree view which part of an
 * item lies under a point. HDITEM, the HDI and HDF values and the header messages cover list-view
 * column headers. SetParent and SetForegroundWindow take raw int handles.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ExplodedAssembly
{
   /// <summary>
   /// A class that simulates the WIN32 API functionality that we need. 
   /// </summary>
   internal class Win32
   {
      #region Win32 constants, structures, enums and methods
      /// <summary>
      /// Sequential layout makes the struct match the native hit-test record: a point in client
      /// coordinates, then the hit flags, then the item handle filled in on return.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      internal struct TV_HITTESTINFO
      {
         public Point pt; 
         public TVHit flags; 
         public IntPtr hItem;
      } 

      internal enum TreeViewMessages
      {
         /// <summary>
         /// Message numbers are offsets from the tree-view base value, as in the Windows headers.
         /// </summary>
         TV_FIRST = 0x1100,
         TVM_SETIMAGELIST = (TV_FIRST + 9),
         TVM_GETITEM = (TV_FIRST + 12),
         TVM_SETITEM = (TV_FIRST + 13),
         TVM_HITTEST = (TV_FIRST + 17),
      }

      public const Int32 HDI_FORMAT = (0x0004);
      public const Int32 HDF_LEFT = 0;
      public const Int32 HDF_STRING = (0x4000);
      public const Int32 HDF_SORTUP = (0x0400);
      public const Int32 HDF_SORTDOWN = (0x0200);
      public const Int32 LVM_GETHEADER = (0x1000 + 31);
      public const Int32 HDM_GETITEM = (0x1200 + 11);
      public const Int32 HDM_SETITEM = (0x1200 + 12);

      [DllImport("user32.dll", CharSet=CharSet.Auto)]
      public static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, Int32 wParam, ref TV_HITTESTINFO lParam);

      [DllImport("user32.dll")]
      public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

      [DllImport("user32.dll", EntryPoint="SendMessage")]
      public static extern IntPtr SendMessageITEM(IntPtr Handle, Int32 msg, IntPtr wParam, ref HDITEM lParam);

      /// <summary>
      /// Field order and sizes follow the native header item record; pszText is marshalled as an
      /// LPTStr string pointer.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      public struct HDITEM
      {
         /// c++ native any uint -> cs int
         public Int32 mask;        
         public Int32 cxy;
         [MarshalAs( UnmanagedType.LPTStr)]
         public String pszText;
         public IntPtr hbm;
         public Int32 cchTextMax;
         public Int32 fmt;
         public Int32 lParam;
         public Int32 iImage;        // index of the column bitmap
         public Int32 iOrder;
      };   
   
      /// <summary>
      /// The values are bit flags that can be combined; OnItem is the union of icon, label and
      /// state-icon hits, so single hits are tested with a mask.
      /// </summary>
      [Flags]
      public enum TVHit
      {
         NoWhere = 0x0001, 
         OnItemIcon = 0x0002,
         OnItemLabel = 0x0004,
         OnItemIndent = 0x0008, 
         OnItemButton = 0x0010, 
         OnItemRight = 0x0020, 
         OnItemStateIcon = 0x0040, 
         OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon), 
         Above = 0x0100, 
         Below = 0x0200, 
         ToRight = 0x0400, 
         ToLeft = 0x0800
      }
      [DllImport("user32.dll")]
      public static extern int SetParent(Int32 hWndChild, Int32 hWndNewParent);

      [DllImport("user32.dll")]
      public static extern int SetForegroundWindow (int hWnd);

      internal const int TVIS_STATEIMAGEMASK = 0xF000;
      #endregion
   }
}
