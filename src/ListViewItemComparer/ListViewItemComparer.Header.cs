using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ListViewItemComparer 
{
	internal partial class ListViewItemComparer
	{
		[System.Runtime.InteropServices.DllImport("USER32.DLL")]
		private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref HDITEM lParam);

		/// <summary>
		/// Shows image imageIndex of the header's image list on the right of the column's header
		/// item, through the native header control of the column's ListView.
		/// </summary>
		public static void SetHeaderImage(ColumnHeader column, int imageIndex) 
		{
			// constants used for messages
			const int	HDM_FIRST		= 0x1200,
				HDM_GETITEM		= HDM_FIRST + 11,
				HDM_SETITEM		= HDM_FIRST + 12;
			const int LVM_FIRST = 0x1000;      // ListView messages
			const int LVM_GETHEADER = LVM_FIRST + 31;
			const int HDI_FORMAT = 0x0004, HDI_IMAGE = 0x0020;
			const int HDF_IMAGE = 0x0800, HDF_BITMAP_ON_RIGHT = 0x1000;

			IntPtr hwndHeader = SendMessage(column.ListView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
			HDITEM item = new HDITEM();
			item.mask = HDI_FORMAT;
			SendMessage(hwndHeader, HDM_GETITEM, new IntPtr(column.Index), ref item);
			item.mask = HDI_FORMAT | HDI_IMAGE;
			item.fmt |= HDF_IMAGE | HDF_BITMAP_ON_RIGHT;
			item.iImage = imageIndex;
			SendMessage(hwndHeader, HDM_SETITEM, new IntPtr(column.Index), ref item);
		}
	}
}
