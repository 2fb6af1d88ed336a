using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GfiLogging;
using reporterCRMI;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Wizard page listing the conditions the report's data must meet, each joined to the one
	/// before it by its and/or operator.
	/// </summary>
	public class FilterConditionsPage : System.Windows.Forms.UserControl, IWizardPage
	{
		/// <summary>
		/// The filter tab holding the conditions: "count", then per item i the properties
		/// "condition" + i + field name (Name, ImageIndex, Condition, StrCondition, Value, Operator).
		/// </summary>
		private const string TabConditions = "tabConditions";

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ListView lvConditions;
		private System.Windows.Forms.ColumnHeader colProperty;
		private System.Windows.Forms.ColumnHeader colCondition;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.ColumnHeader colOperator;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnRemove;
		private ResStrings _Strings;
		private WizardData _Data;
		private bool _IsInitialized = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FilterConditionsPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			lblCheckTitle.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_Title");
			lblCheckDescription.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_TitleDesc");
			lblDesc.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_Desc");
			colProperty.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_ColProperty");
			colCondition.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_ColCondition");
			colValue.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_ColValue");
			colOperator.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_ColOperator");
			btnAdd.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_BtnAdd");
			btnEdit.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_BtnEdit");
			btnRemove.Text = ResxManager.GetInstance.GetString("FilterConditionsPage_BtnRemove");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region IWizardPage Members

		/// <summary>
		/// Loads the stored conditions once, for an edited report only: a new report starts with
		/// none. Returns -1 when they cannot be read.
		/// </summary>
		public int InitializePage()
		{
			if (_IsInitialized)
				return 1;
			_IsInitialized = true;

			try
			{
				if (_Data.Type == WizardType.EditReport)
					LoadData(_Data.FilterFramework.FindFilter(_Data.FilterId));
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.Error, e.Message);
				return -1;
			}
			return 1;
		}

		public ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		public bool ValidateData()
		{
			return true;
		}

		public Control Page
		{
			get { return this; }
		}

		public WizardData Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		/// <summary>
		/// Replaces the filter's conditions with the list, in its order; the properties of stored
		/// items past the new count are removed. A page never shown (the wizard can skip it) has
		/// not loaded the stored conditions, so it leaves them as they are.
		/// </summary>
		public void SaveData(Filter filter, WizardData wizData)
		{
			if (!_IsInitialized)
				return;
			filter.SelectTab(TabConditions);
			int oldCount = Convert.ToInt32(filter.GetProperty("count", true));
			int count = lvConditions.Items.Count;

			filter.SetProperty("count", true, count.ToString());
			for (int i = 0; i < count; i++)
				WriteItem(filter, i, (ConditionItem) lvConditions.Items[i].Tag);
			for (int i = count; i < oldCount; i++)
				WriteItem(filter, i, null);
		}

		/// <summary>
		/// Conditions are not part of schedules.
		/// </summary>
		public void SaveScheduleData(WizardData wizData)
		{
		}

		#endregion

		private void LoadData(Filter filter)
		{
			filter.SelectTab(TabConditions);
			int count = Convert.ToInt32(filter.GetProperty("count", true));
			for (int i = 0; i < count; i++)
			{
				ConditionItem item = new ConditionItem();
				item.Name = ReadProperty(filter, i, "Name");
				item.ImageIndex = Convert.ToInt32(filter.GetProperty("condition" + i + "ImageIndex", true));
				item.Condition = Convert.ToInt32(filter.GetProperty("condition" + i + "Condition", true));
				item.StrCondition = ReadProperty(filter, i, "StrCondition");
				item.Value = ReadProperty(filter, i, "Value");
				item.Operator = ReadProperty(filter, i, "Operator");
				lvConditions.Items.Add(new ListViewItem(new string[] {"", "", "", ""})).Tag = item;
			}
			UpdateList();
		}

		/// <summary>
		/// An absent property reads as "", since the condition controls call ToString on the
		/// strings of an item.
		/// </summary>
		private string ReadProperty(Filter filter, int index, string field)
		{
			string value = filter.GetProperty("condition" + index + field, true);
			return value == null ? "" : value;
		}

		/// <summary>
		/// A null item removes the properties of that index.
		/// </summary>
		private void WriteItem(Filter filter, int index, ConditionItem item)
		{
			string key = "condition" + index;
			filter.SetProperty(key + "Name", true, item == null ? null : item.Name);
			filter.SetProperty(key + "ImageIndex", true, item == null ? null : item.ImageIndex.ToString());
			filter.SetProperty(key + "Condition", true, item == null ? null : item.Condition.ToString());
			filter.SetProperty(key + "StrCondition", true, item == null ? null : item.StrCondition);
			filter.SetProperty(key + "Value", true, item == null ? null : item.Value);
			filter.SetProperty(key + "Operator", true, item == null ? null : item.Operator);
		}

		/// <summary>
		/// Shows each row's item; the first condition has nothing before it to join, so its
		/// operator is not shown.
		/// </summary>
		private void UpdateList()
		{
			foreach (ListViewItem row in lvConditions.Items)
			{
				ConditionItem item = (ConditionItem) row.Tag;
				row.SubItems[0].Text = item.Name;
				row.SubItems[1].Text = item.StrCondition;
				row.SubItems[2].Text = item.Value;
				row.SubItems[3].Text = row.Index == 0 ? "" : item.Operator;
			}
			btnEdit.Enabled = lvConditions.SelectedItems.Count > 0;
			btnRemove.Enabled = lvConditions.SelectedItems.Count > 0;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilterConditionsPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lvConditions = new System.Windows.Forms.ListView();
			this.colProperty = new System.Windows.Forms.ColumnHeader();
			this.colCondition = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.colOperator = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.White;
			this.panelTop.Controls.Add(this.lblCheckDescription);
			this.panelTop.Controls.Add(this.lblCheckTitle);
			this.panelTop.Controls.Add(this.pictureTop);
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(495, 64);
			this.panelTop.TabIndex = 5;
			// 
			// lblCheckDescription
			// 
			this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckDescription.Location = new System.Drawing.Point(40, 32);
			this.lblCheckDescription.Name = "lblCheckDescription";
			this.lblCheckDescription.Size = new System.Drawing.Size(392, 14);
			this.lblCheckDescription.TabIndex = 1;
			this.lblCheckDescription.Text = "Select the conditions the report data must meet";
			// 
			// lblCheckTitle
			// 
			this.lblCheckTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCheckTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckTitle.Location = new System.Drawing.Point(16, 10);
			this.lblCheckTitle.Name = "lblCheckTitle";
			this.lblCheckTitle.Size = new System.Drawing.Size(408, 17);
			this.lblCheckTitle.TabIndex = 0;
			this.lblCheckTitle.Text = "Filter Conditions";
			// 
			// pictureTop
			// 
			this.pictureTop.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pictureTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureTop.Image")));
			this.pictureTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureTop.Location = new System.Drawing.Point(438, 8);
			this.pictureTop.Name = "pictureTop";
			this.pictureTop.Size = new System.Drawing.Size(48, 48);
			this.pictureTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureTop.TabIndex = 4;
			this.pictureTop.TabStop = false;
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(0, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(495, 2);
			this.label1.TabIndex = 2;
			// 
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(24, 76);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(448, 16);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "The report includes only the data that meets these conditions:";
			// 
			// lvConditions
			// 
			this.lvConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colProperty,
																							this.colCondition,
																							this.colValue,
																							this.colOperator});
			this.lvConditions.FullRowSelect = true;
			this.lvConditions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvConditions.HideSelection = false;
			this.lvConditions.Location = new System.Drawing.Point(24, 96);
			this.lvConditions.MultiSelect = false;
			this.lvConditions.Name = "lvConditions";
			this.lvConditions.Size = new System.Drawing.Size(360, 200);
			this.lvConditions.TabIndex = 1;
			this.lvConditions.View = System.Windows.Forms.View.Details;
			this.lvConditions.SelectedIndexChanged += new System.EventHandler(this.lvConditions_SelectedIndexChanged);
			// 
			// colProperty
			// 
			this.colProperty.Text = "Property";
			this.colProperty.Width = 110;
			// 
			// colCondition
			// 
			this.colCondition.Text = "Condition";
			this.colCondition.Width = 90;
			// 
			// colValue
			// 
			this.colValue.Text = "Value";
			this.colValue.Width = 100;
			// 
			// colOperator
			// 
			this.colOperator.Text = "And/Or";
			this.colOperator.Width = 50;
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(392, 96);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "&Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Enabled = false;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.Location = new System.Drawing.Point(392, 125);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(80, 23);
			this.btnEdit.TabIndex = 3;
			this.btnEdit.Text = "&Edit...";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(392, 154);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 23);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// FilterConditionsPage
			// 
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lvConditions);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panelTop);
			this.Name = "FilterConditionsPage";
			this.Size = new System.Drawing.Size(495, 313);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void lvConditions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnEdit.Enabled = lvConditions.SelectedItems.Count > 0;
			btnRemove.Enabled = lvConditions.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Picks the property, then its condition, in a two-step dialog; the new condition goes
		/// last.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			AddConditionDialog dlg = new AddConditionDialog(_Data, _Strings, lvConditions.Items.Count == 0);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				lvConditions.Items.Add(new ListViewItem(new string[] {"", "", "", ""})).Tag = dlg.Item;
				UpdateList();
			}
		}

		/// <summary>
		/// The dialog edits a copy, which replaces the row's item only on OK.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (lvConditions.SelectedItems.Count == 0)
				return;
			ListViewItem row = lvConditions.SelectedItems[0];
			EditFilterDialog dlg = new EditFilterDialog(_Data, ((ConditionItem) row.Tag).Copy());
			dlg.Strings = _Strings;
			dlg.IsFirst = row.Index == 0;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				row.Tag = dlg.Item;
				UpdateList();
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvConditions.SelectedItems.Count == 0)
				return;
			lvConditions.SelectedItems[0].Remove();
			UpdateList();
		}

		/// <summary>
		/// One condition: the query (property) name and its icon index, the condition's index and
		/// name in that query's list, the value, and the and/or joining it to the condition before.
		/// </summary>
		public class ConditionItem
		{
			public string Name = "";
			public int ImageIndex = 0;
			public int Condition = 0;
			public string StrCondition = "";
			public string Value = "";
			public string Operator = "";

			/// <summary>
			/// A copy to edit, so that the original changes only when the edit is confirmed.
			/// </summary>
			public ConditionItem Copy()
			{
				return (ConditionItem) MemberwiseClone();
			}
		}
	}
}
