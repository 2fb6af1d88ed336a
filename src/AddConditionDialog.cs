/*
 * Gathers one filter condition in two steps that share this form: a SelectFilter view picks the
 * property, then a SelectCondition view, initialized from that pick, takes the rest. The buttons
 * switch which view is visible and which buttons are enabled, so Finish works only on step two,
 * while Next follows the tree's selection events on step one. Finish asks the condition view to
 * validate, and only then stores the item and returns OK. Cancel closes through the form's
 * CancelButton and leaves Item null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Two-step dialog adding a filter condition: first the property (SelectFilter), then its
	/// condition, value and link operator (SelectCondition).
	/// </summary>
	internal class AddConditionDialog : System.Windows.Forms.Form
	{
		private SelectFilter selectFilter;
		private SelectCondition selectCondition;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnCancel;
		private WizardData _Data;
		private FilterConditionsPage.ConditionItem _Item;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AddConditionDialog(WizardData data, reporterCRMI.ResStrings strings, bool isFirst)
		{
			// The two steps are built from the data, so it is set before InitializeComponent.
			_Data = data;
			InitializeComponent();

			// The condition view exists only after InitializeComponent, so its strings and isFirst
			// are set here; the conditions page passes isFirst as true when its list is still
			// empty.
			selectCondition.Strings = strings;
			selectCondition.IsFirst = isFirst;

			// These resource captions replace the designer's default texts.
			this.Text = ResxManager.GetInstance.GetString("AddConditionDialog_Title");
			btnBack.Text = ResxManager.GetInstance.GetString("AddConditionDialog_BtnBack");
			btnNext.Text = ResxManager.GetInstance.GetString("AddConditionDialog_BtnNext");
			btnFinish.Text = ResxManager.GetInstance.GetString("AddConditionDialog_BtnFinish");
			btnCancel.Text = ResxManager.GetInstance.GetString("AddConditionDialog_BtnCancel");
		}

		/// <summary>
		/// The new condition; null unless the dialog returned OK.
		/// </summary>
		public FilterConditionsPage.ConditionItem Item
		{
			get { return _Item; }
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.selectFilter = new SelectFilter(this._Data);
			this.selectCondition = new SelectCondition(this._Data, null);
			this.label1 = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// selectFilter
			// 
			this.selectFilter.Location = new System.Drawing.Point(0, 0);
			this.selectFilter.Name = "selectFilter";
			this.selectFilter.Size = new System.Drawing.Size(336, 320);
			this.selectFilter.TabIndex = 0;
			this.selectFilter.tvNewNodeSelected += new SelectFilter.tvFilters_NewNodeSelected(this.selectFilter_tvNewNodeSelected);
			this.selectFilter.tvNodeDoubleClicked += new SelectFilter.tvFilters_NodeDoubleClicked(this.selectFilter_tvNodeDoubleClicked);
			// 
			// selectCondition
			// 
			this.selectCondition.Location = new System.Drawing.Point(0, 0);
			this.selectCondition.Name = "selectCondition";
			this.selectCondition.Size = new System.Drawing.Size(328, 320);
			this.selectCondition.TabIndex = 1;
			this.selectCondition.Visible = false;
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(8, 324);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 2);
			this.label1.TabIndex = 2;
			// 
			// btnBack
			// 
			this.btnBack.Enabled = false;
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBack.Location = new System.Drawing.Point(16, 334);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNext.Location = new System.Drawing.Point(91, 334);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 4;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Enabled = false;
			this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFinish.Location = new System.Drawing.Point(172, 334);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(75, 23);
			this.btnFinish.TabIndex = 5;
			this.btnFinish.Text = "&Finish";
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(253, 334);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// AddConditionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 366);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.selectCondition);
			this.Controls.Add(this.selectFilter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddConditionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Filter Condition";
			this.Load += new System.EventHandler(this.AddConditionDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddConditionDialog_Load(object sender, System.EventArgs e)
		{
			selectFilter.SelectTVFirstNode();
			selectFilter.SetFocus();
		}

		/// <summary>
		/// Next is enabled only for a node that names a property.
		/// </summary>
		private void selectFilter_tvNewNodeSelected(bool bEnableButton)
		{
			btnNext.Enabled = bEnableButton;
		}

		private void selectFilter_tvNodeDoubleClicked(object sender, System.EventArgs e)
		{
			ShowConditionStep();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			ShowConditionStep();
		}

		/// <summary>
		/// Step two starts on the property chosen in step one.
		/// </summary>
		private void ShowConditionStep()
		{
			// Initialize runs each time step two is shown, so going Back and choosing another
			// property sets step two up again from the new choice.
			selectCondition.Initialize(selectFilter.GetFilter(), selectFilter.GetIndex());
			selectFilter.Visible = false;
			selectCondition.Visible = true;
			btnBack.Enabled = true;
			// Next stays off on the last step; Back turns it on again.
			btnNext.Enabled = false;
			btnFinish.Enabled = true;
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			selectCondition.Visible = false;
			selectFilter.Visible = true;
			btnBack.Enabled = false;
			btnNext.Enabled = true;
			btnFinish.Enabled = false;
			selectFilter.SetFocus();
		}

		/// <summary>
		/// The dialog closes only on a valid value; validateData shows what is wrong.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			if (!selectCondition.validateData(false))
				return;
			_Item = selectCondition.GetConditionItem();
			// Setting DialogResult closes the modal form, and the caller's ShowDialog then returns
			// OK.
			DialogResult = DialogResult.OK;
		}
	}
}
