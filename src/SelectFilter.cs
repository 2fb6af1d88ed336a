/*
 * A wizard page that shows the available filter queries in a tree and remembers the selected
 * node's text and image index for GetFilter and GetIndex. FillFiltersTree reads the default
 * filter's exclusiveFilters property. When that property is blank, queries go under four category
 * roots, and the third root is removed afterwards. Otherwise only the listed queries appear, as a
 * flat list. Selecting a node raises tvNewNodeSelected with an enable flag, and double-clicking a
 * leaf raises tvNodeDoubleClicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for SelectFilter.
	/// </summary>
	public class SelectFilter : UserControl
	{
		private const int WM_HSCROLL = 0x114;
		/// <summary>
		/// Passed as wBar to ShowScrollBar so that only the horizontal bar is affected.
		/// </summary>
		private const int SB_HORZ = 0x0;
		private const int SB_LEFT = 7;
		private const int SB_ENDSCROLL = 8;

		private WizardData _Data;

		private System.Windows.Forms.TreeView tvFilters;
		private System.Windows.Forms.ImageList imageListConditions;
		private System.Windows.Forms.Label lblDescription;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These stay empty and 0 until AfterSelect fires.
		/// </summary>
		private string sSelectedFilter = "";
		private int nFilterIndex = 0;

		public SelectFilter(WizardData Data)
		{
			//
			// Required for Windows Form Designer support
			//
			_Data = Data; 
			// _Data must be assigned first because FillFiltersTree reads FilterFramework and
			// FilterQuery from it.
			InitializeComponent();
			FillFiltersTree();
			lblDescription.Text = ResxManager.GetInstance.GetString("SelectFilter_lblDescription");
			this.tvFilters.ExpandAll();
		}
      public void SelectTVFirstNode()
      {
         // The tree can be empty when no query matches the exclusive list. Setting SelectedNode
         // fires AfterSelect, which stores the selection and raises tvNewNodeSelected.
         if(this.tvFilters.Nodes.Count>0)
         {
            this.tvFilters.SelectedNode=this.tvFilters.Nodes[0];
         }
      }
	   protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void SetFocus() { tvFilters.Focus(); }

		public string GetFilter() { return sSelectedFilter; }
		public int GetIndex() { return nFilterIndex; }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (SelectFilter));
			this.tvFilters = new System.Windows.Forms.TreeView();
			this.imageListConditions = new System.Windows.Forms.ImageList(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tvFilters
			// 
			this.tvFilters.HideSelection = false;
			this.tvFilters.ImageList = this.imageListConditions;
			this.tvFilters.Location = new System.Drawing.Point(10, 24);
			this.tvFilters.Name = "tvFilters";
			this.tvFilters.Size = new System.Drawing.Size(314, 288);
			this.tvFilters.TabIndex = 3;
			this.tvFilters.DoubleClick += new System.EventHandler(this.tvFilters_DoubleClick);
			this.tvFilters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFilters_AfterSelect);
			// 
			// imageListConditions
			// 
			this.imageListConditions.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListConditions.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListConditions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListConditions.ImageStream")));
			this.imageListConditions.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(8, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(328, 16);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "select...";
			// 
			// SelectFilter
			// 
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.tvFilters);
			this.Name = "SelectFilter";
			this.Size = new System.Drawing.Size(336, 320);
			this.ResumeLayout(false);

		}
		#endregion

		private void FillFiltersTree()
		{
			reporterCRMI.Filter item;
			string sExclusiveFilters;
			string sFilter;
			string[] sExclusiveFilter=null;
			int i, index, category;
			string[,] sCategory;

			this.tvFilters.BeginUpdate();
			this.tvFilters.Nodes.Clear();

			item = _Data.FilterFramework.GetDefaultFilter();
			sExclusiveFilters = item.GetProperty("exclusiveFilters",false);

			// A blank or null value selects the categorised layout. Otherwise the value is split
			// on commas without trimming, so each name must match a query name exactly.
			if((sExclusiveFilters==null)||(sExclusiveFilters.Trim().Length==0))
			{
				//create the root nodes
				sCategory = new string[4,2];
				// Each row holds a localized caption and an image index stored as text. Root
				// positions 0 to 3 are the values a query's Category property refers to.
				sCategory[0,0] = ResxManager.GetInstance.GetString("IDS_Category0");
				sCategory[0,1] = "21";
				sCategory[1,0] = ResxManager.GetInstance.GetString("IDS_Category1");
				sCategory[1,1] = "9";
				sCategory[2,0] = ResxManager.GetInstance.GetString("IDS_Category2");
				sCategory[2,1] = "1";
				sCategory[3,0] = ResxManager.GetInstance.GetString("IDS_Category3");
				sCategory[3,1] = "1";
				
				for (i = 0; i < 4; i++) 
				{
					tvFilters.Nodes.Add(new TreeNode(sCategory[i,0], Convert.ToInt32(sCategory[i,1]), Convert.ToInt32(sCategory[i,1])));				
				}
			}
			else
			{
				sExclusiveFilter=sExclusiveFilters.Split(new char[] {','});
			}

			sFilter = _Data.FilterQuery.GetFirstQuery();

			while (sFilter != null) 
			{
				//if exclusiveFilters isn't empty, build a tree of one level only
				if((sExclusiveFilters==null)||(sExclusiveFilters.Trim().Length==0))
				{
				index = Convert.ToInt32(_Data.FilterQuery.GetQueryProperty("ImageIndex"));
				// Category picks a root by position, for example 1 puts the query under the
				// IDS_Category1 root. A value outside 0 to 3 throws.
				category = Convert.ToInt32(_Data.FilterQuery.GetQueryProperty("Category"));
				string isExclusive=_Data.FilterQuery.GetQueryProperty("isExclusive");
				// A blank isExclusive nests the query under its category, "false" adds it as a
				// top-level node, and "true" skips it. Other text makes bool.Parse throw.
				if((isExclusive==null)||(isExclusive.Trim().Length==0))
				{
					tvFilters.Nodes[category].Nodes.Add(new TreeNode(sFilter, index, index));
				}
				else if(!bool.Parse(isExclusive))
				{
					tvFilters.Nodes.Add(new TreeNode(sFilter, index, index));
				}

				}
				else
				{
					for(i=0;i<sExclusiveFilter.Length;i++)
					{
						// The break stops a name that is listed twice from adding the same query
						// twice.
						if(sFilter==sExclusiveFilter[i])
						{
							index = Convert.ToInt32(_Data.FilterQuery.GetQueryProperty("ImageIndex"));
							tvFilters.Nodes.Add(new TreeNode(sFilter, index, index));
							break;
						}
					}
				}
				// A null result ends the loop. GetQueryProperty reads the current query, so its
				// properties are read before advancing.
				sFilter = _Data.FilterQuery.GetNextQuery();
			}
			if((sExclusiveFilters==null)||(sExclusiveFilters.Trim().Length==0))
			{
				// Runs after the loop, so Category 2 was a valid target above. Removing the root
				// also drops every query placed under it.
				tvFilters.Nodes[2].Remove();
			}
			tvFilters.EndUpdate();

			// Reading Handle creates the window handle if it does not exist yet.
			HideHorizontalScrBar(tvFilters.Handle);
		}

		private void HideHorizontalScrBar(IntPtr hWnd)
		{
			// 0 hides the bar.
			ShowScrollBar(hWnd, SB_HORZ, 0);
		}

		private void tvFilters_AfterSelect(object sender, TreeViewEventArgs e)
		{
			sSelectedFilter = tvFilters.SelectedNode.Text;
			nFilterIndex = tvFilters.SelectedNode.ImageIndex;
         // The flag is true for a leaf, or for a node whose text is exactly "Remediation IP" or
         // "Remediation Type", so those nodes count as selectable even when they have children.
         OntvNewNodeSelected((tvFilters.SelectedNode.Nodes.Count==0||String.Compare(tvFilters.SelectedNode.Text,"Remediation IP")==0 || String.Compare(tvFilters.SelectedNode.Text,"Remediation Type")==0));
		}

		public delegate void tvFilters_NewNodeSelected (bool bEnableButton);
		public event tvFilters_NewNodeSelected tvNewNodeSelected;
		protected void OntvNewNodeSelected(bool bEnableButton)
		{
			if(tvNewNodeSelected !=null)
			{ tvNewNodeSelected(bEnableButton); }
		}

		public delegate void tvFilters_NodeDoubleClicked (object sender, System.EventArgs e);
		public event tvFilters_NodeDoubleClicked tvNodeDoubleClicked;
		protected void OntvNodeDoubleClicked(object sender, System.EventArgs e)
		{
			// Only a leaf node raises the event, so double-clicking a category just toggles it.
			// With no node selected nothing is raised.
			if((tvFilters.SelectedNode != null) && (tvFilters.SelectedNode.Nodes.Count==0) && (tvNodeDoubleClicked !=null))
			{ tvNodeDoubleClicked(sender,  e); }
		}
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		private static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);
		/// <summary>
		/// The leaf and subscriber checks happen in OntvNodeDoubleClicked.
		/// </summary>
		private void tvFilters_DoubleClick(object sender, System.EventArgs e)
		{
			OntvNodeDoubleClicked(sender, e);
		}

	}
}
