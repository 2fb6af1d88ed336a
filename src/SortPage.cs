/*
 * Loads a report filter's sort settings into a wizard page and writes the user's choices back to a
 * filter. InitializePage runs once. For new or edited reports it enables the inner-sort controls
 * only when the default filter has inner sort fields, then calls LoadData, which picks the filter
 * to read by wizard type. SaveData writes the main sort and, if enabled, the inner sort as a
 * direction, a selected field and a semicolon-joined field list. SortComboItem pairs a database
 * field with the display name the combo boxes show.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GfiLogging;
using reporterCRMI;

	namespace Reporter.CustomReports
	{
		/// <summary>
		/// Wizard page for choosing the sort options of a report.
		/// </summary>
		public class SortPage : System.Windows.Forms.UserControl, IWizardPage
		{
			private System.Windows.Forms.Panel panelTop;
			private System.Windows.Forms.Label lblCheckDescription;
			private System.Windows.Forms.Label lblCheckTitle;
			private System.Windows.Forms.PictureBox pictureTop;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.ComboBox cbSortField;
			private System.Windows.Forms.Label lblSortField;
			private System.Windows.Forms.ComboBox cbSortDirection;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.ComboBox cbInnerSortField;
			private System.Windows.Forms.ComboBox cbInnerSortDirection;
			private System.Windows.Forms.Label lblInnerSortField;
			private ResStrings _Strings;
			private WizardData _Data;

			private System.ComponentModel.Container components = null;

			/// <summary>
			/// Guards InitializePage so later calls return 1 without reloading, which keeps the
			/// user's selections instead of overwriting them.
			/// </summary>
			private bool _IsInitialized = false;

			public SortPage()
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Replaces the designer's English texts with localized strings from ResxManager.
				lblCheckTitle.Text = ResxManager.GetInstance.GetString("SortPage_Title");
				lblCheckDescription.Text = ResxManager.GetInstance.GetString("SortPage_TitleDesc");
				lblSortField.Text = ResxManager.GetInstance.GetString("SortPage_LblSortField");
				lblInnerSortField.Text = ResxManager.GetInstance.GetString("SortPage_LblInnerSortField");
				// Clearing drops the designer's "Ascending"/"Descending" items, so each direction
				// list holds exactly the two localized entries, ascending at index 0 and
				// descending at index 1.
				this.cbSortDirection.Items.Clear();
				this.cbSortDirection.Items.Add(ResxManager.GetInstance.GetString("SortPage_Asc"));
				this.cbSortDirection.Items.Add(ResxManager.GetInstance.GetString("SortPage_Desc"));

				this.cbInnerSortDirection.Items.Clear();
				this.cbInnerSortDirection.Items.Add(ResxManager.GetInstance.GetString("SortPage_Asc"));
				this.cbInnerSortDirection.Items.Add(ResxManager.GetInstance.GetString("SortPage_Desc"));
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			private void LoadData()
			{
				// Every branch below replaces this placeholder, so the null check only sees the
				// result of the lookup.
				Filter filter = new Filter(null, null);

				// NewReport reads the default filter, EditReport looks up FilterId, and every
				// other type looks up ScheduleId.
				if (_Data.Type == WizardType.NewReport)
					filter = _Data.FilterFramework.GetDefaultFilter();
				else if (_Data.Type == WizardType.EditReport)
					filter = _Data.FilterFramework.FindFilter(_Data.FilterId);
				else
					filter = _Data.FilterFramework.FindFilter(_Data.ScheduleId);

				if (filter != null)
				{
					this.cbSortField.Items.Clear();
					filter.SelectTab("tabGeneral");
					String defaultFields = filter.GetProperty("sortFields", true);
					string defaultDirection = filter.GetProperty("sortDirection", true);
					string defaultfield = filter.GetProperty("selectedSortField", true);
					
					// For example, sortFields "Date;User" with selectedSortField "User" adds two
					// items and selects index 1; if no entry matches, the index stays -1 and
					// nothing is selected.
					string[] fields = defaultFields.Split(';');
					// Switches the resource module so display names resolve from the sort field
					// names.
					Strings.SetModule("SortFieldsName");
					int defaultFileIndex = -1;
					for (int i=0; i<fields.Length; i++)
					{				
						SortComboItem item = new SortComboItem(fields[i], Strings.GetString(fields[i]));
						this.cbSortField.Items.Add(item);
						if(defaultfield == fields[i])
							defaultFileIndex = i;
					}
					// On a drop-down list, setting Text selects the item with that exact text, so
					// the saved direction must match one of the localized entries to be shown.
					this.cbSortDirection.Text = defaultDirection;
					if(defaultFileIndex != -1)
					{
						this.cbSortField.SelectedIndex = defaultFileIndex;
					}
					// A filter saved without inner sort fields leaves the inner combo empty.
					if(this.cbInnerSortField.Enabled && HasInnerSortCondition(filter))
					{
					string defaultInnerFields = filter.GetProperty("innerSortFields", true);
					string defaultInnerDirection = filter.GetProperty("innerSortDirection", true);
					string defaultInnerSelectedField = filter.GetProperty("innerSelectedSortField", true);
					string[] innerFields = defaultInnerFields.Split(';');
					defaultFileIndex = -1;
					for (int i=0; i<innerFields.Length; i++)
					{				
						// Inner names go through GetFieldName, which throws ArgumentException on
						// an empty entry such as the one a trailing ";" yields. The exception
						// reaches InitializePage's catch.
						SortComboItem item = new SortComboItem(innerFields[i], SortComboItem.GetFieldName(innerFields[i], _Strings));
						this.cbInnerSortField.Items.Add(item);
						if(defaultInnerSelectedField == innerFields[i])
							defaultFileIndex = i;
					}
					this.cbInnerSortDirection.Text = defaultInnerDirection;
					if(defaultFileIndex != -1)
						this.cbInnerSortField.SelectedIndex = defaultFileIndex;
					}
				}
				else
					MessageBox.Show("Filter is null !");
			}

			#region IWizardPage Members

			public int InitializePage()
			{
				// Returns 1 on success and -1 when loading throws.
				if (_IsInitialized) // done only once
					return 1;
				_IsInitialized = true;

				try
				{
					// Only new and edited reports load data. The inner controls are enabled from
					// the default filter, even when LoadData reads a different filter.
					if (_Data.Type == WizardType.EditReport || _Data.Type == WizardType.NewReport)
					{
						bool isInner = HasInnerSortCondition(_Data.FilterFramework.GetDefaultFilter());
						cbInnerSortField.Enabled = isInner;
						cbInnerSortDirection.Enabled = isInner;
						lblInnerSortField.Enabled = isInner;
						
						LoadData();
					}
				}
				catch (Exception exDefault)
				{
					// Any failure in loading is logged and reported as -1 rather than rethrown.
					GFILog.LogEntry(GFILogType.Error, exDefault.Message);
					return -1;
				}
				return 1;
			}
			/// <summary>
			/// This method is used to determine if there is a "inner" sorting condition,
			/// based on the sortFields being specified or not.
			/// </summary>
			/// <param name="filter">The filter containing the General tab.</param>
			/// <returns>Whether or not inner sorting conditions need to be expliitly specified.</returns>
			private bool HasInnerSortCondition(Filter filter)
			{
				// Selects the general tab before reading, as LoadData and SaveData also do before
				// each access.
				filter.SelectTab("tabGeneral");
				string s = filter.GetProperty("innerSortFields", true);
				// A value of only whitespace counts as no inner sort condition.
				return (s != null) && (s.Trim().Length > 0);
			}

			public ResStrings Strings
			{
				set { _Strings = value; }
				get { return _Strings; }
			}

			/// <summary>
			/// The page imposes no validation; any selection, including none, passes.
			/// </summary>
			public bool ValidateData()
			{
				return true;	
			}

			public Control Page
			{
				get	{ return this; }
			}

			public WizardData Data
			{
				get { return _Data; }
				set { _Data = value; }
			}

			public void SaveData(Filter filter, WizardData _Data)
			{
				// With no main field selected, nothing is written, including the inner sort
				// settings.
				if (cbSortField.SelectedIndex == -1) return;

				SortComboItem selectedItem = cbSortField.Items[cbSortField.SelectedIndex] as SortComboItem;

				filter.SelectTab("tabGeneral");
				
				filter.SetProperty("sortDirection", true, cbSortDirection.Text); //direction
				filter.SetProperty("selectedSortField", true, selectedItem.DbField);
				// Items "Date" and "User" build "Date;User;", and the trailing separator is then
				// removed. The Remove call is safe only because a selected index implies at least
				// one item.
				string items = "";
				foreach (SortComboItem i in this.cbSortField.Items)
					items += i.DbField + ";";
					// Runs once after the loop, not per item.
					items = items.Remove((items.Length -1), 1); //remove the last ";"
				filter.SetProperty("sortFields", true, items); //fields

				// Inner settings are written only when the inner controls are enabled and a field
				// is selected. The early return ends the method.
				if (this.cbInnerSortField.Enabled)
				{
					if (cbInnerSortField.SelectedIndex == -1) return;

					SortComboItem innerSelectedItem = cbInnerSortField.Items[cbInnerSortField.SelectedIndex] as SortComboItem;

					filter.SetProperty("innerSortDirection", true, cbInnerSortDirection.Text); //direction
					filter.SetProperty("innerSelectedSortField", true, innerSelectedItem.DbField);
					string innerItems = "";
					foreach (SortComboItem i in this.cbInnerSortField.Items)
						innerItems += i.DbField + ";";
					innerItems = innerItems.Remove((innerItems.Length -1), 1); //remove the last ";"
					filter.SetProperty("innerSortFields", true, innerItems); //fields
				}

			}

			/// <summary>
			/// Does nothing; this page writes its settings only through SaveData.
			/// </summary>
			public void SaveScheduleData(WizardData _Data)
			{
				
			}
			#endregion //IWizardPage Members

			#region Component Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SortPage));
				this.panelTop = new System.Windows.Forms.Panel();
				this.lblCheckDescription = new System.Windows.Forms.Label();
				this.lblCheckTitle = new System.Windows.Forms.Label();
				this.pictureTop = new System.Windows.Forms.PictureBox();
				this.label1 = new System.Windows.Forms.Label();
				this.cbSortDirection = new System.Windows.Forms.ComboBox();
				this.cbSortField = new System.Windows.Forms.ComboBox();
				this.lblSortField = new System.Windows.Forms.Label();
				this.label3 = new System.Windows.Forms.Label();
				this.lblInnerSortField = new System.Windows.Forms.Label();
				this.cbInnerSortField = new System.Windows.Forms.ComboBox();
				this.cbInnerSortDirection = new System.Windows.Forms.ComboBox();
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
				this.panelTop.TabIndex = 1;
				// 
				// lblCheckDescription
				// 
				this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblCheckDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
				this.lblCheckDescription.Location = new System.Drawing.Point(40, 32);
				this.lblCheckDescription.Name = "lblCheckDescription";
				this.lblCheckDescription.Size = new System.Drawing.Size(392, 14);
				this.lblCheckDescription.TabIndex = 1;
				this.lblCheckDescription.Text = "Select the sorting options on which to base the report";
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
				this.lblCheckTitle.Text = "Sort Options";
				// 
				// pictureTop
				// 
				this.pictureTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.pictureTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureTop.Image")));
				this.pictureTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
				this.pictureTop.Location = new System.Drawing.Point(438, 8);
				this.pictureTop.Name = "pictureTop";
				this.pictureTop.Size = new System.Drawing.Size(48, 48);
				this.pictureTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
				this.pictureTop.TabIndex = 4;
				this.pictureTop.TabStop = false;
				// 
				// label1
				// 
				this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
				this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
				this.label1.Location = new System.Drawing.Point(0, 62);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(495, 2);
				this.label1.TabIndex = 2;
				// 
				// cbSortDirection
				// 
				this.cbSortDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbSortDirection.Items.AddRange(new object[] {
                                                                     "Ascending",
                                                                     "Descending"});
				this.cbSortDirection.Location = new System.Drawing.Point(296, 128);
				this.cbSortDirection.Name = "cbSortDirection";
				this.cbSortDirection.Size = new System.Drawing.Size(160, 21);
				this.cbSortDirection.TabIndex = 2;
				// 
				// cbSortField
				// 
				this.cbSortField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbSortField.Location = new System.Drawing.Point(24, 128);
				this.cbSortField.Name = "cbSortField";
				this.cbSortField.Size = new System.Drawing.Size(264, 21);
				this.cbSortField.TabIndex = 1;
				// 
				// lblSortField
				// 
				this.lblSortField.Location = new System.Drawing.Point(24, 96);
				this.lblSortField.Name = "lblSortField";
				this.lblSortField.Size = new System.Drawing.Size(440, 32);
				this.lblSortField.TabIndex = 4;
				this.lblSortField.Text = "Please specify the sorting condition that will influence the order of the main gr" +
					"ouping in the report :";
				this.lblSortField.Click += new System.EventHandler(this.lblSortField_Click);
				// 
				// label3
				// 
				this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
				this.label3.Location = new System.Drawing.Point(24, 184);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(432, 3);
				this.label3.TabIndex = 14;
				// 
				// lblInnerSortField
				// 
				this.lblInnerSortField.Location = new System.Drawing.Point(24, 216);
				this.lblInnerSortField.Name = "lblInnerSortField";
				this.lblInnerSortField.Size = new System.Drawing.Size(440, 32);
				this.lblInnerSortField.TabIndex = 17;
				this.lblInnerSortField.Text = "Please specify the sorting condition that will influence the order of the inner g" +
					"rouping in the report :";
				// 
				// cbInnerSortField
				// 
				this.cbInnerSortField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbInnerSortField.Location = new System.Drawing.Point(24, 248);
				this.cbInnerSortField.Name = "cbInnerSortField";
				this.cbInnerSortField.Size = new System.Drawing.Size(264, 21);
				this.cbInnerSortField.TabIndex = 3;
				// 
				// cbInnerSortDirection
				// 
				this.cbInnerSortDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbInnerSortDirection.Items.AddRange(new object[] {
                                                                          "Ascending",
                                                                          "Descending"});
				this.cbInnerSortDirection.Location = new System.Drawing.Point(296, 248);
				this.cbInnerSortDirection.Name = "cbInnerSortDirection";
				this.cbInnerSortDirection.Size = new System.Drawing.Size(160, 21);
				this.cbInnerSortDirection.TabIndex = 4;
				// 
				// SortPage
				// 
				this.Controls.Add(this.lblInnerSortField);
				this.Controls.Add(this.cbInnerSortField);
				this.Controls.Add(this.cbInnerSortDirection);
				this.Controls.Add(this.label3);
				this.Controls.Add(this.lblSortField);
				this.Controls.Add(this.cbSortField);
				this.Controls.Add(this.cbSortDirection);
				this.Controls.Add(this.panelTop);
				this.Name = "SortPage";
				this.Size = new System.Drawing.Size(495, 313);
				this.panelTop.ResumeLayout(false);
				this.ResumeLayout(false);

			}
			#endregion

			/// <summary>
			/// Empty handler wired to the main sort label's Click event in InitializeComponent.
			/// </summary>
			private void lblSortField_Click(object sender, System.EventArgs e)
			{
			}
		}//EOC SortPage

		/// <summary>
		/// Keeps the database field that gets persisted apart from the localized name the user
		/// sees.
		/// </summary>
		public class SortComboItem
		{
			private readonly string dbField = "";
			private readonly string fieldName = "";
   
			public string DbField
			{
				get { return dbField; }
			}

			public string FieldName
			{
				get { return fieldName; }
			}

			/// <summary>
			/// Stores both values unchecked; only GetFieldName validates input.
			/// </summary>
			public SortComboItem(string dbField, string fieldName)
			{
				this.dbField = dbField;
				this.fieldName = fieldName;
			}

			/// <summary>
			/// The combo boxes display items through ToString, so users see the display name while
			/// DbField is what SaveData stores.
			/// </summary>
			public override string ToString()
			{
				return fieldName;
			}

			/// <summary>
			/// The method will retrieve the field name for the given database field.
			/// </summary>
			/// <param name="dbField">The database field name.</param>
			/// <param name="_Strings">The resource strings.</param>
			/// <returns>The field name</returns>
			/// <exception cref="System.ArgumentNullException">Thrown when dbField or _Strings are null values.</exception>
			/// <exception cref="System.ArgumentException">
			/// Thrown when dbField is empty.
			/// </exception>
			public static string GetFieldName(string dbField, ResStrings _Strings)
			{
				if (dbField == null) throw new ArgumentNullException("dbField can not be null.");
				if (_Strings == null) throw new ArgumentNullException("_Strings can not be null.");
				if (dbField.Trim().Length == 0) throw new ArgumentException("dbField can not be empty.");
				// Uses the same module as LoadData, so main and inner display names come from the
				// same table.
				_Strings.SetModule("SortFieldsName");
				return _Strings.GetString(dbField);
			}
		}
	}//EON Reporter.CustomReports
