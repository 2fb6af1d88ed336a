/*
 * Runs a modal dialog in which the user picks a filter query, one of its conditions, a value and
 * an and/or link, and writes those choices into a FilterConditionsPage.ConditionItem. The query
 * names and conditions come from the FilterQuery in WizardData, which keeps a cursor: MoveToQuery
 * picks a query, and GetFirstCondition/GetNextCondition step through its conditions, so later
 * property reads depend on where that cursor was left. On load the field combo is filled, the
 * first entries are selected, and any existing item is copied into the controls. OK checks the
 * value against the selected condition's ValidationMethod and then copies the controls back into
 * the item. The value goes into a text box, or into a combo at the same spot when the query lists
 * standard values, and the description label shows the typed value in place of "[Value]".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Dialog for adding or editing a filter condition.
	/// </summary>
	internal class EditFilterDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbFilterField;
        private System.Windows.Forms.ComboBox cbCondition;
        private System.Windows.Forms.TextBox edValue;
        private System.Windows.Forms.ComboBox cbLinkOperator;
        private System.Windows.Forms.ImageList imageListConditions;
        private System.Windows.Forms.Label lblLinkOperator;
        private System.Windows.Forms.Label lbDescValue;
        private System.Windows.Forms.ComboBox cbValue;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblCondition;
        private System.Windows.Forms.Label lblRelation;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lbDescription;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Supplies FilterFramework and FilterQuery; the dialog moves FilterQuery's query and
        /// condition cursor each time it reads properties.
        /// </summary>
        private WizardData _Data;
        /// <summary>
        /// Entry type of cbFilterField that pairs a query name with an index into
        /// imageListConditions; ToString returns the name, which the combo shows and which is
        /// passed to MoveToQuery and stored as the item name.
        /// </summary>
        internal class FilterItem
        {
            private string _Text;
            private int _ImageIndex;

            public FilterItem(string text, int image)
            {
                _Text = text;
                _ImageIndex = image;
            }

            public override string ToString()
            {
                return _Text;
            }

            public int ImageIndex
            {
                get { return _ImageIndex; }
            }
        }

        /// <summary>
        /// The item being edited; null from the constructor means a new condition is being added,
        /// and the Load handler then replaces it with a fresh item so UpdateConditionItem always
        /// has a target.
        /// </summary>
        private FilterConditionsPage.ConditionItem _ConditionItem;
        private reporterCRMI.ResStrings _Strings;
        /// <summary>
        /// When true, LoadConditions disables the link operator label and combo, so it must be set
        /// before the dialog is shown, because LoadConditions already runs during Load.
        /// </summary>
        private bool _IsFirst;
		/// <summary>
		/// InitializeComponent must run first because it creates the labels and buttons; the
		/// localized texts assigned after it replace the designer's English texts.
		/// </summary>
		public EditFilterDialog( WizardData data, FilterConditionsPage.ConditionItem item )
		{
            _Data = data;
            _ConditionItem = item;
			InitializeComponent();
            this.Text = ResxManager.GetInstance.GetString("EditFilterDialog_Title");
            lblDesc.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LblDesc"); 
            lblCondition.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LblCondition"); 
            lblRelation.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LblRelation"); 
            lblValue.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LblValue"); 
            lblLinkOperator.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LblLinkOperator"); 
            lbDescription.Text = ResxManager.GetInstance.GetString("EditFilterDialog_LbDescription");
            btnOk.Text = ResxManager.GetInstance.GetString("EditFilterDialog_BtnOk"); 
            btnCancel.Text = ResxManager.GetInstance.GetString("EditFilterDialog_BtnCancel"); 
		}

        /// <summary>
        /// Read by the caller after the dialog closes with OK; it is a new instance when null was
        /// passed to the constructor.
        /// </summary>
        public FilterConditionsPage.ConditionItem Item
        {
            get { return _ConditionItem; }
		}


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns imageListConditions, so disposing it also releases the condition
            // images.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditFilterDialog));
			this.lblDesc = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblCondition = new System.Windows.Forms.Label();
			this.cbFilterField = new System.Windows.Forms.ComboBox();
			this.cbCondition = new System.Windows.Forms.ComboBox();
			this.lblRelation = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.edValue = new System.Windows.Forms.TextBox();
			this.cbLinkOperator = new System.Windows.Forms.ComboBox();
			this.lblLinkOperator = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.imageListConditions = new System.Windows.Forms.ImageList(this.components);
			this.lbDescription = new System.Windows.Forms.Label();
			this.lbDescValue = new System.Windows.Forms.Label();
			this.cbValue = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblDesc
			// 
			this.lblDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDesc.Location = new System.Drawing.Point(13, 13);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(246, 14);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "Specify the filter condition to apply to the report:";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(214, 294);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOk.Location = new System.Drawing.Point(132, 294);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 10;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblCondition
			// 
			this.lblCondition.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCondition.Location = new System.Drawing.Point(13, 36);
			this.lblCondition.Name = "lblCondition";
			this.lblCondition.Size = new System.Drawing.Size(77, 14);
			this.lblCondition.TabIndex = 1;
			this.lblCondition.Text = "&Filter condition:";
			// 
			// cbFilterField
			// 
			this.cbFilterField.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbFilterField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilterField.ItemHeight = 18;
			this.cbFilterField.Location = new System.Drawing.Point(13, 52);
			this.cbFilterField.Name = "cbFilterField";
			this.cbFilterField.Size = new System.Drawing.Size(269, 24);
			this.cbFilterField.TabIndex = 2;
			this.cbFilterField.SelectedIndexChanged += new System.EventHandler(this.cbFilterField_SelectedIndexChanged);
			this.cbFilterField.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFilterField_DrawItem);
			// 
			// cbCondition
			// 
			this.cbCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCondition.Items.AddRange(new object[] {
                                                             "is equal to",
                                                             "not equal to",
                                                             "includes"});
			this.cbCondition.Location = new System.Drawing.Point(14, 94);
			this.cbCondition.Name = "cbCondition";
			this.cbCondition.Size = new System.Drawing.Size(134, 21);
			this.cbCondition.TabIndex = 4;
			this.cbCondition.SelectedIndexChanged += new System.EventHandler(this.cbCondition_SelectedIndexChanged);
			// 
			// lblRelation
			// 
			this.lblRelation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRelation.Location = new System.Drawing.Point(14, 78);
			this.lblRelation.Name = "lblRelation";
			this.lblRelation.Size = new System.Drawing.Size(100, 14);
			this.lblRelation.TabIndex = 3;
			this.lblRelation.Text = "&Logical relation:";
			// 
			// lblValue
			// 
			this.lblValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblValue.Location = new System.Drawing.Point(14, 120);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(77, 14);
			this.lblValue.TabIndex = 5;
			this.lblValue.Text = "&Value:";
			// 
			// edValue
			// 
			this.edValue.Location = new System.Drawing.Point(13, 136);
			this.edValue.MaxLength = 200;
			this.edValue.Name = "edValue";
			this.edValue.Size = new System.Drawing.Size(269, 20);
			this.edValue.TabIndex = 6;
			this.edValue.Text = "";
			this.edValue.EnabledChanged += new System.EventHandler(this.edValue_EnabledChanged);
			this.edValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edValue_KeyUp);
			// 
			// cbLinkOperator
			// 
			this.cbLinkOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLinkOperator.Items.AddRange(new object[] {
                                                                "and",
                                                                "or"});
			this.cbLinkOperator.Location = new System.Drawing.Point(14, 178);
			this.cbLinkOperator.Name = "cbLinkOperator";
			this.cbLinkOperator.Size = new System.Drawing.Size(134, 21);
			this.cbLinkOperator.TabIndex = 8;
			// 
			// lblLinkOperator
			// 
			this.lblLinkOperator.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLinkOperator.Location = new System.Drawing.Point(14, 161);
			this.lblLinkOperator.Name = "lblLinkOperator";
			this.lblLinkOperator.Size = new System.Drawing.Size(244, 14);
			this.lblLinkOperator.TabIndex = 7;
			this.lblLinkOperator.Text = "Filter &property condition when added:";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(13, 210);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(269, 2);
			this.label6.TabIndex = 9;
			// 
			// imageListConditions
			// 
			this.imageListConditions.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListConditions.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListConditions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListConditions.ImageStream")));
			this.imageListConditions.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lbDescription
			// 
			this.lbDescription.Location = new System.Drawing.Point(12, 218);
			this.lbDescription.Name = "lbDescription";
			this.lbDescription.Size = new System.Drawing.Size(100, 14);
			this.lbDescription.TabIndex = 12;
			this.lbDescription.Text = "Description :";
			// 
			// lbDescValue
			// 
			this.lbDescValue.Location = new System.Drawing.Point(12, 236);
			this.lbDescValue.Name = "lbDescValue";
			this.lbDescValue.Size = new System.Drawing.Size(270, 48);
			this.lbDescValue.TabIndex = 13;
			this.lbDescValue.Text = "label7";
			// 
			// cbValue
			// 
			this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbValue.Location = new System.Drawing.Point(13, 136);
			this.cbValue.Name = "cbValue";
			this.cbValue.Size = new System.Drawing.Size(269, 21);
			this.cbValue.TabIndex = 14;
			this.cbValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbValue_KeyUp);
			this.cbValue.SelectedIndexChanged += new System.EventHandler(this.cbValue_SelectedIndexChanged);
			// 
			// EditFilterDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 327);
			this.Controls.Add(this.lbDescValue);
			this.Controls.Add(this.lbDescription);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cbLinkOperator);
			this.Controls.Add(this.lblLinkOperator);
			this.Controls.Add(this.cbFilterField);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.cbCondition);
			this.Controls.Add(this.lblRelation);
			this.Controls.Add(this.lblCondition);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.cbValue);
			this.Controls.Add(this.edValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditFilterDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Filter Property...";
			this.Load += new System.EventHandler(this.EditFilterDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// validateData reads its error and caption texts from this object whenever it rejects a
        /// value.
        /// </summary>
        public reporterCRMI.ResStrings Strings 
        {
            get { return _Strings; }
            set { _Strings = value; }
        }

        public bool IsFirst
        {
            get { return _IsFirst; }
            set { _IsFirst = value; }
        }

        /// <summary>
        /// cbFilterField is owner-drawn with a fixed 18 pixel item height; the index check skips
        /// calls that come with no item to draw, such as index -1. With a 16x16 image and
        /// e.Bounds.Left 0, the image is drawn at x 2 and the text starts at x 16 + 4 = 20.
        /// </summary>
        private void cbFilterField_DrawItem(
            object sender,
            System.Windows.Forms.DrawItemEventArgs e)
        {
            if( e.Index < 0 || e.Index >= cbFilterField.Items.Count )
                return;
            FilterItem item = (FilterItem)cbFilterField.Items[e.Index];

            // Draw the background of the combo box item.
            e.DrawBackground();
            // If the item has focus, draw a focus rectangle around it.
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                e.DrawFocusRectangle();

            // Draw the image on the left
            e.Graphics.DrawImage(imageListConditions.Images[item.ImageIndex], e.Bounds.Left + 2, e.Bounds.Top + 1, imageListConditions.ImageSize.Width, imageListConditions.ImageSize.Height );
            
            // Draw the text
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(item.ToString(),
                    e.Font, brush, e.Bounds.Left + imageListConditions.ImageSize.Width + 4, e.Bounds.Top+2 );
            }
        }

        /// <summary>
        /// Lists the queries offered in the field combo. If the default filter's "exclusiveFilters"
        /// property is null or blank, each query is added unless its "isExclusive" property parses
        /// as true. Otherwise only queries whose names exactly match an entry of that
        /// comma-separated list are added, whatever their isExclusive value, so "A,B" offers only A
        /// and B, and with "A, B" the second entry " B" keeps its leading space.
        /// </summary>
        private void FillConditionsCombo()
        {
            cbFilterField.Items.Clear();
            reporterCRMI.Filter defaultFilter = _Data.FilterFramework.GetDefaultFilter();

            string exclusions = defaultFilter.GetProperty( "exclusiveFilters", false );

            string[] exclusionArray = null;
            if( exclusions != null )
            {
                exclusionArray = exclusions.Split( new char[] { ',' } );
            }

            // The query properties read in this loop belong to the query the enumeration is
            // currently at, which is name.
            string name = _Data.FilterQuery.GetFirstQuery();
            while( name != null )
            {
                if( exclusions == null || exclusions.Trim().Length == 0 )
                {
                    int index = Convert.ToInt32( _Data.FilterQuery.GetQueryProperty( "ImageIndex" ) );
                    string exclusive = _Data.FilterQuery.GetQueryProperty("isExclusive");
                    if( exclusive == null || exclusive.Trim().Length == 0 )
                    {
                        cbFilterField.Items.Add( new FilterItem(name, index) );
                    }
                    else
                    {
                        // bool.Parse accepts "true" or "false" in any letter case; any other text
                        // throws.
                        if(!bool.Parse(exclusive))
                            cbFilterField.Items.Add( new FilterItem(name, index) );
                    }
                }
                else
                {
                    // exclusionArray is non-null here because this branch is only reached when
                    // exclusions is non-null and not blank.
                    for( int i = 0; i < exclusionArray.Length; i++ )
                    {
                        if( name == exclusionArray[i] )
                        {
							int index = Convert.ToInt32( _Data.FilterQuery.GetQueryProperty( "ImageIndex" ) );
                            cbFilterField.Items.Add( new FilterItem(name, index) );
                            break;
                        }
                    }
                }
                name = _Data.FilterQuery.GetNextQuery();
            }
        }


       /// <summary>
       /// Runs whenever the field selection changes. It rebuilds the condition list for the chosen
       /// query, keeps the previous condition index where possible, reads the selected condition's
       /// ValidationMethod, and swaps between the text box and the value combo depending on the
       /// query's stdValues. It also clears the typed value, so callers that restore a value must
       /// do so after changing the field.
       /// </summary>
       private void LoadConditions()
        {
            FilterItem item = (FilterItem)cbFilterField.SelectedItem;

            if( _Data.FilterQuery.MoveToQuery( item.ToString() ) )
            {
                // Taken before Clear because clearing the items drops the selection.
                int currentCondition = cbCondition.SelectedIndex;
                cbCondition.Items.Clear();

                string condition = _Data.FilterQuery.GetFirstCondition();
                while( condition != null )
                {
                    cbCondition.Items.Add( condition );
                    condition = _Data.FilterQuery.GetNextCondition();
                }

                // Example: index 2 selected and a new list of 2 conditions gives Count-1 = 1; a
                // previous index of -1 passes the first test, stays -1, and is then replaced by
                // item 0 below.
                if( currentCondition < cbCondition.Items.Count )
                {
                    cbCondition.SelectedIndex = currentCondition;
                }
                else
                {
                    cbCondition.SelectedIndex = cbCondition.Items.Count-1;
                }

                // Setting the selection here and above raises cbCondition_SelectedIndexChanged,
                // which updates the description and the text box's enabled state.
                if( cbCondition.SelectedItem == null )
                {
                    cbCondition.SelectedItem = cbCondition.Items[0];
                }

                string filter = _Data.FilterQuery.GetFirstCondition();
                if( filter != null )
                {
                    // Advances the query's condition cursor until it sits on the selected
                    // condition, skipping empty names, so the GetConditionProperty call below
                    // reads that condition's settings.
                    while( cbCondition.SelectedItem.ToString() != filter || filter == "")
                    {
                        filter = _Data.FilterQuery.GetNextCondition();
                    }


                    string validationMethod = _Data.FilterQuery.GetConditionProperty( "ValidationMethod" );
                   
                    // Disabling the text box also clears its text through edValue_EnabledChanged.
                    if(validationMethod.Equals("NoValue"))
                        edValue.Enabled = false;
                    else
                        edValue.Enabled = true;
                    
                    string sValues = _Data.FilterQuery.GetQueryProperty("stdValues");
                    string sValuesRO = _Data.FilterQuery.GetQueryProperty("stdValuesRO");

                    // stdValues is a semicolon-separated list, for example "Yes;No" gives two
                    // entries. The combo then takes the text box's place at the same location.
                    // A query with no stdValues property takes its value in the text box.
                    if(sValues != null && sValues.Trim().Length != 0)
                    {
                        edValue.Visible = false;
                        cbValue.Visible = true;
                        string[] value = sValues.Split(new char[]{';'});
                        cbValue.Items.Clear();
                        foreach(string s in value)
                        {
                            cbValue.Items.Add(s);
                        }

                        // "true" makes the value combo read-only (DropDownList), "false" allows
                        // free text (DropDown), and a blank value keeps the current style.
                        if(sValuesRO.Trim().Length != 0)
                        {
                            if(bool.Parse(sValuesRO))
                                cbValue.DropDownStyle = ComboBoxStyle.DropDownList;
                            else
                                cbValue.DropDownStyle = ComboBoxStyle.DropDown;
                        }
                    }
                    else
                    {
                        edValue.Visible = true;
                        cbValue.Visible = false;
                    }
                }
            }
            if(IsFirst)
            {
                cbLinkOperator.Enabled = false;
                lblLinkOperator.Enabled = false;
            }

            // Clearing here stops a value typed for the previous field from carrying over to the
            // new one.
            edValue.Text = "";
       
        }

        /// <summary>
        /// Returns the text of whichever value control is visible; both sit at the same location,
        /// and LoadConditions shows only one of them.
        /// </summary>
        string CurrentValueText() 
        {
            if (edValue.Visible)
                return edValue.Text;
            else
                return cbValue.Text;
        }

        /// <summary>
        /// Walks the condition cursor to the selected condition again and checks the current value
        /// by its ValidationMethod, showing a message and returning false at the first failure.
        /// NoValue and AllowEmptyValue accept anything, and an unknown method only requires
        /// non-blank text. It returns true without any check when MoveToQuery fails.
        /// </summary>
        private bool validateData(bool silent)
        {
            FilterItem item = (FilterItem)cbFilterField.SelectedItem;
			if( _Data.FilterQuery.MoveToQuery( item.ToString() ) )
            {
                string filter = _Data.FilterQuery.GetFirstCondition();

                while( cbCondition.SelectedItem.ToString() != filter || filter == "" )
                {
                    filter = _Data.FilterQuery.GetNextCondition();
                }
                string validationMethod = _Data.FilterQuery.GetConditionProperty( "ValidationMethod" );

                switch( validationMethod )
                {
                    case "NoValue":
                    case "AllowEmptyValue":
                        break;
                    case "NoInvalidChars":
                        if( CurrentValueText().Trim().Length == 0 )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_ERROR_VALUE"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }

                        // Each character of this string is tested separately, so the brackets
                        // themselves are also rejected; for example "a.b" fails and the message
                        // names '.'.
                        string invalidChars = "[!@#$%^&*~<>?\\/:.{}+=']";
                        for( int i = 0; i < invalidChars.Length; i++ )
                        {
                            if( CurrentValueText().IndexOf( invalidChars[i].ToString() ) != -1 )
                            {
                                MessageBox.Show( this, _Strings.GetString("IDS_ERROR_INVALID_CHARS") + invalidChars[i], _Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                                edValue.Focus();
                                return false;
                            }
                        }
                        break;
                    // The trimmed text must parse as an int greater than 0: "12" passes, while
                    // "0", "-3", "1.5" and "9999999999" are rejected, the last two because
                    // int.Parse throws.
                    case "PositiveNumber":
                        int value=-1;
                        try
                        {
                            value = int.Parse( CurrentValueText().Trim() );
                        }
                        catch( Exception )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_ERROR_INVALID_NUMBER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }
                        if( value <= 0 )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_ERROR_INVALID_NUMBER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }
                        break;
                    // Accepts whole numbers from 1 to 65535, the TCP/UDP port range, so "80"
                    // passes while "0" and "70000" are rejected.
                    case "TcpUdpPort":
                        int port=-1;
                        try
                        {
                            port = int.Parse( CurrentValueText().Trim() );
                        }
                        catch( Exception )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_INVALIDPORTNUMBER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }
                        if( port < 1 || port > 65535 )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_INVALIDPORTNUMBER"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }
                        break;
                    default:
                        if( CurrentValueText().Trim().Length == 0 )
                        {
                            MessageBox.Show( this, _Strings.GetString("IDS_ERROR_VALUE"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                            edValue.Focus();
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Each SelectedIndex = 0 needs its combo to hold at least one item. Selecting field 0 runs
        /// LoadConditions through the SelectedIndexChanged event, and the link operator defaults to
        /// its first entry, "and", unless a stored operator is restored.
        /// </summary>
        private void EditFilterDialog_Load(object sender, System.EventArgs e)
        {
            FillConditionsCombo();
            cbFilterField.SelectedIndex = 0;
            cbCondition.SelectedIndex = 0;
            cbLinkOperator.SelectedIndex = 0;
            
            if( _ConditionItem != null )
            {
                GfiLogging.GFILog.LogEntry( GfiLogging.GFILogType.ilInformation, "Load Event" );
                // Copies the stored item into the controls only after the defaults above are set,
                // so that its values override them.
                UpdateDialogData();
            }
            else
            {
                _ConditionItem = new FilterConditionsPage.ConditionItem();
            }

        }

        private void cbFilterField_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadConditions();
        }

        /// <summary>
        /// btnOk has no DialogResult of its own, so the dialog stays open when validation fails;
        /// setting DialogResult to OK closes the modal form once this handler returns, after
        /// UpdateConditionItem has filled the item.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if( !validateData(true) )
                return;

            DialogResult = DialogResult.OK;

            UpdateConditionItem();
        }

        /// <summary>
        /// Stores the condition as both its list index and its text, the value trimmed from
        /// whichever value control is visible, and the link operator as its text, "and" or "or".
        /// </summary>
        private void UpdateConditionItem()
        {
            FilterItem item = (FilterItem)cbFilterField.SelectedItem;

            _ConditionItem.Name = item.ToString();
            _ConditionItem.ImageIndex = item.ImageIndex;
            
           _ConditionItem.Condition = cbCondition.SelectedIndex;
            _ConditionItem.StrCondition = cbCondition.SelectedItem as string;

            if(edValue.Visible)
                _ConditionItem.Value = edValue.Text.Trim();
             else
                _ConditionItem.Value = cbValue.Text.Trim();

            _ConditionItem.Operator = cbLinkOperator.SelectedItem as string;
        }

        /// <summary>
        /// Matches the stored name against the listed queries ignoring case; if none matches, the
        /// field from Load, index 0, stays selected.
        /// </summary>
        private void UpdateDialogData()
        {
            foreach( FilterItem item in cbFilterField.Items )
            {
                if( string.Compare( item.ToString(), _ConditionItem.Name, true ) == 0 )
                {
                    if (cbFilterField.Items.Count == 0)
                        GfiLogging.GFILog.LogEntry( GfiLogging.GFILogType.ilInformation, "ComboBox : count = 0");
                    else
                        GfiLogging.GFILog.LogEntry( GfiLogging.GFILogType.ilInformation, "ComboBox : count = {0}, to_set = {1}", cbFilterField.Items.Count,item.ToString() );
                    // Selecting the field runs LoadConditions, which rebuilds the condition list
                    // and clears the value, so the condition and value must be restored after this
                    // step and not before it.
                    cbFilterField.SelectedItem = item;
                    break;
                }
            }
            
            // The condition is restored by its index, so it is taken to refer to the condition
            // list of the restored query.
            cbCondition.SelectedIndex = _ConditionItem.Condition;
            
            if(edValue.Visible)
                edValue.Text = _ConditionItem.Value;
            else
                cbValue.Text = _ConditionItem.Value;

            // A stored operator that is not in the list gives -1, and the fallback then picks
            // "and" at index 0.
            cbLinkOperator.SelectedIndex =  cbLinkOperator.Items.IndexOf( _ConditionItem.Operator );
            if( cbLinkOperator.SelectedIndex == -1 )
            {
                cbLinkOperator.SelectedIndex = 0;
            }
            // The description set by cbCondition_SelectedIndexChanged still has its "[Value]"
            // placeholder, which is filled here with the restored value.
            if(lbDescValue.Text.Trim().Length != 0)
            {
                lbDescValue.Text = lbDescValue.Text.Replace("[Value]",_ConditionItem.Value);
            }
        }

        /// <summary>
        /// Moves the condition cursor to the newly selected condition, enables the text box unless
        /// the condition is NoValue, and shows the condition's raw Description with its "[Value]"
        /// placeholder until a value is typed or picked.
        /// </summary>
        private void cbCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FilterItem item = (FilterItem)cbFilterField.SelectedItem;

            if( _Data.FilterQuery.MoveToQuery( item.ToString() ) )
            {
                if( cbCondition.SelectedItem == null )
                {
                    cbCondition.SelectedItem = cbCondition.Items[0];
                }
                string filter = _Data.FilterQuery.GetFirstCondition();
                if( filter != null )
                {
                    while( cbCondition.SelectedItem.ToString() != filter || filter == "")
                    {
                        filter = _Data.FilterQuery.GetNextCondition();
                    }
                    string validationMethod = _Data.FilterQuery.GetConditionProperty( "ValidationMethod" );
                   
                    if(validationMethod.Equals("NoValue"))
                        edValue.Enabled = false;
                    else
                        edValue.Enabled = true;

                   this.Refresh();

                    string description = _Data.FilterQuery.GetConditionProperty( "Description" );
                    lbDescValue.Text = description;
               }
            }  
        }

        /// <summary>
        /// Clearing the text on disable means a NoValue condition stores an empty value when the
        /// text box is the visible value control.
        /// </summary>
        private void edValue_EnabledChanged(object sender, System.EventArgs e)
        {
          if(!edValue.Enabled)
            edValue.Text = "";
        }

        /// <summary>
        /// Reads Description from the condition the cursor was last left on, normally the selected
        /// one, and fills in the current text on each key release; for example, a description "X
        /// [Value]" with "10" typed shows "X 10", while blank text leaves the placeholder in place.
        /// </summary>
        private void edValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string description = _Data.FilterQuery.GetConditionProperty( "Description" );
            if(edValue.Text.Trim().Length != 0)
                description = description.Replace("[Value]",edValue.Text);
            lbDescValue.Text = description;
        }

        /// <summary>
        /// Same description update as edValue_KeyUp, for text typed into an editable value combo.
        /// </summary>
        private void cbValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string description = _Data.FilterQuery.GetConditionProperty( "Description" );
            if(cbValue.Text.Trim().Length != 0)
                description = description.Replace("[Value]",cbValue.Text);
            lbDescValue.Text = description;
        }

        /// <summary>
        /// Same update when a standard value is picked from the list, so the description follows
        /// both typing and selection.
        /// </summary>
        private void cbValue_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string description = _Data.FilterQuery.GetConditionProperty( "Description" );
            if(cbValue.Text.Trim().Length != 0)
                description = description.Replace("[Value]",cbValue.Text);
            lbDescValue.Text = description;
        }
    }
}
