/*
 * Sorts ListView rows by one column, as dates when both cells parse and as text otherwise. It also
 * marks column headers with image indexes through Win32 messages sent to the list view's header
 * control.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ListViewItemComparer 
{
	internal partial class ListViewItemComparer : IComparer 
	{
		private int m_nColumn;
		SortOrder order;

		[System.Runtime.InteropServices.DllImport("USER32.DLL")]
		public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		public ListViewItemComparer() 
		{
			m_nColumn = 0;
			order = SortOrder.Ascending;
		}

		public ListViewItemComparer(int p_nColumn, SortOrder order) 
		{
			m_nColumn = p_nColumn;
			this.order = order;
		}

		/// <summary>
		/// Both cells are parsed inside one try, so if either one fails to parse, the pair falls
		/// back to String.Compare. For example, "abc" against "abd" gives a negative value, which
		/// Descending flips to positive.
		/// </summary>
		public int Compare(object x, object y) 
		{
			int intResult;
			try 
			{
				DateTime Time1 =DateTime.Parse(((ListViewItem)x).SubItems[m_nColumn].Text);
				DateTime Time2 =DateTime.Parse(((ListViewItem)y).SubItems[m_nColumn].Text);
				intResult= System.DateTime.Compare (Time1,Time2);
			}
			catch 
			{
				intResult = String.Compare(((ListViewItem)x).SubItems[m_nColumn].Text, ((ListViewItem)y).SubItems[m_nColumn].Text);
			}
			if (order == SortOrder.Descending ) 
			{
				intResult *= -1;
			}
			return intResult;
		}
	
		/// <summary>
		/// LVM_GETHEADER fetches the handle of the list view's header control. HDM_SETIMAGELIST
		/// then attaches il to that header, so header image indexes refer to il's images.
		/// </summary>
		public static void SetHeaderImageList(ListView lv, ImageList il) 
		{
			// constants used for messages
			const int	HDM_FIRST		= 0x1200,
				HDM_SETIMAGELIST	= HDM_FIRST + 8;
			const int LVM_FIRST = 0x1000;      // ListView messages
			const int LVM_GETHEADER = LVM_FIRST + 31;   

			IntPtr hdrLParam = new IntPtr(0),
				hdrWParam = new IntPtr(0);

			IntPtr hwndHeader = SendMessage(lv.Handle, LVM_GETHEADER, hdrWParam, hdrLParam);

			// Assign the image list to the header control
			SendMessage( hwndHeader, HDM_SETIMAGELIST, new IntPtr(0), il.Handle);
		}

		/// <summary>
		/// Every column is reset to image index 3 before sorting. The sorted column then gets 1 for
		/// ascending or 2 for descending.
		/// </summary>
		public static void SortList(ListView lv, int columnIdx, SortOrder order) 
		{
			for(int i = 0; i < lv.Columns.Count; i ++) 
			{
				SetHeaderImage(lv.Columns[i], 3);
			}
			lv.ListViewItemSorter = new ListViewItemComparer(columnIdx, order);
			lv.Sort();
			if (order == SortOrder.Ascending) 
			{
				SetHeaderImage(lv.Columns[columnIdx], 1);
			}
			else 
			{
				SetHeaderImage(lv.Columns[columnIdx], 2);
			}
		}
	}

	internal struct HDITEM 
	{
		public uint mask;
		public int  cxy;
		public IntPtr  pszText;
		public IntPtr  hbm;
		public int  cchTextMax;
		public int  fmt;
		public IntPtr  lParam;
		public int  iImage;
		public int  iOrder;
		public uint type;
		public IntPtr  pvFilter;
	};
}
