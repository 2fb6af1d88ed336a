/*
 * A wizard control for building one filter condition. The user picks a condition for a named
 * filter query, supplies a value in a text box or a list, and picks an and/or link to the
 * condition before it. The constructor stores the shared WizardData and an optional ConditionItem
 * and fills in the localized labels. The caller then runs Initialize for a new condition or
 * LoadFields to edit one, and both refill the controls through LoadConditions. Every method first
 * moves _Data.FilterQuery to the query and then walks its condition cursor, so that cursor is
 * state shared by all of them. IsFirst must be set before either load call, and Strings before
 * validateData is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reporter.CustomReports
{
    internal class SelectCondition : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Shared wizard state. Its FilterQuery is moved and walked by every method here, so each
		/// method repositions it before it reads any property.
		/// </summary>
		private WizardData _Data;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.GroupBox gbConditions;
		private System.Windows.Forms.Label lblProperty;
		private System.Windows.Forms.Label lblPropertyValue;
		private System.Windows.Forms.Label lblCondition;
		private System.Windows.Forms.ComboBox cbConditions;
		private System.Windows.Forms.TextBox tbValue;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Label lblSummaryTitle;
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.ComboBox cbLinkOperator;
		private System.Windows.Forms.Label lblLinkOperator;
		private System.Windows.Forms.ComboBox cbValue;
		private reporterCRMI.ResStrings _Strings;
		/// <summary>
		/// Read only by LoadConditions, which disables the link-operator controls when this is
		/// true. It must therefore be set before Initialize or LoadFields.
		/// </summary>
		private bool _IsFirst;
		/// <summary>
		/// Can be null for a new condition, in which case GetConditionItem creates one. LoadFields
		/// reads it without a check, so it needs a non-null item.
		/// </summary>
		private FilterConditionsPage.ConditionItem _ConditionItem;

		/// <summary>
		/// Query name passed to FilterQuery.MoveToQuery. Each lookup fails, and does nothing, until
		/// Initialize or LoadFields sets it.
		/// </summary>
		private string sFilterName;
		/// <summary>
		/// Carried through unchanged into the ConditionItem built by GetConditionItem.
		/// </summary>
		private int nImageIndex;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores its arguments and localizes the static labels. The condition list and value
		/// controls stay empty until Initialize or LoadFields runs.
		/// </summary>
		public SelectCondition(WizardData Data,
			FilterConditionsPage.ConditionItem conditionItem)
		{
			_Data = Data;
			_ConditionItem = conditionItem;
			
			InitializeComponent();

			lblDescription.Text = ResxManager.GetInstance.GetString("SelectCondition_lblDescription");
			gbConditions.Text = ResxManager.GetInstance.GetString("SelectCondition_gbConditions");
			lblFilter.Text = ResxManager.GetInstance.GetString("SelectCondition_lblFilter");
			lblProperty.Text = ResxManager.GetInstance.GetString("SelectCondition_lblProperty");
			lblCondition.Text = ResxManager.GetInstance.GetString("SelectCondition_lblCondition");
			lblValue.Text = ResxManager.GetInstance.GetString("SelectCondition_lblValue");
			lblSummaryTitle.Text = ResxManager.GetInstance.GetString("SelectCondition_lblSummaryTitle");
			lblLinkOperator.Text = ResxManager.GetInstance.GetString("SelectCondition_lblLinkOperator");
			
		}

		/// <summary>
		/// reporterCRMI String object.
		/// </summary>
		public reporterCRMI.ResStrings Strings
		{
			set 
			{
				_Strings = value;
			}
			get
			{
				return _Strings;
			}
		}

		/// <summary>
		/// Determines if this is the first condition in its page.
		/// </summary>
		public bool IsFirst
		{
			set 
			{
				_IsFirst = value;
			}
			get
			{
				return _IsFirst;
			}
		}

        /// <summary>
        /// Sets up a new condition for filter sFilter and selects index 0 of the link list, which
        /// is "and" given the designer's items "and", "or".
        /// </summary>
        public void Initialize(string sFilter, int nIndex)
        {
			sFilterName = sFilter;
			lblPropertyValue.Text = sFilter;
			nImageIndex = nIndex;

			LoadConditions();
			cbLinkOperator.SelectedIndex = 0;
        }
		
		/// <summary>
		/// Fills the controls from the stored item. LoadConditions runs first because it clears
		/// tbValue and picks which value control is visible, so the values must be written after
		/// it.
		/// </summary>
		public void LoadFields()
		{
			sFilterName = _ConditionItem.Name;
			lblPropertyValue.Text = _ConditionItem.Name;
			nImageIndex = _ConditionItem.ImageIndex;
			
			LoadConditions();

			// On this DropDownList combo, setting Text selects the item with matching text. That
			// raises cbConditions_SelectedIndexChanged, which moves the cursor to the selected
			// condition.
			cbConditions.Text = _ConditionItem.StrCondition.ToString();
			
			tbValue.Text = _ConditionItem.Value.ToString();
			cbValue.Text = _ConditionItem.Value.ToString();
			
			// GetConditionItem leaves a null operator when none was selected; it reads as none.
			string sOperator = _ConditionItem.Operator == null ? "" : _ConditionItem.Operator;
			if(sOperator != "")
			{
				cbLinkOperator.Text = sOperator;
			}
			else
			{
				cbLinkOperator.Text = "";
			}

			// A stored "or" gives index 1. An empty operator gives IndexOf -1, which leaves
			// nothing selected, so GetConditionItem stores a null Operator again.
			cbLinkOperator.SelectedIndex = cbLinkOperator.Items.IndexOf (sOperator);

			// Reads the condition the FilterQuery cursor was last left on, normally the one just
			// selected.
			string sDescription = _Data.FilterQuery.GetConditionProperty("Description");

			// The placeholder is replaced only for a non-blank value. A Description of "Contains
			// [Value]" with value "log" becomes "Contains [log]", and a blank value leaves
			// "[Value]" as it is.
			if (tbValue.Visible == true)
			{
				if(tbValue.Text.Trim().Length != 0)
				{
					sDescription = sDescription.Replace("[Value]","[" + tbValue.Text + "]");
				}
			}
			else
			{
				if(cbValue.Text.Trim().Length != 0)
				{
					sDescription = sDescription.Replace("[Value]","[" + cbValue.Text + "]");
				}
			}
			
			lblSummary.Text = sDescription;
		}

        /// <summary>
        /// Rebuilds the condition list for sFilterName. It then sets whether the text box is
        /// enabled and whether the value is typed or picked, based on the selected condition and
        /// the query properties.
        /// </summary>
        private void LoadConditions()
        {
			if(_Data.FilterQuery.MoveToQuery( sFilterName ))
			{
				string strCondition = "";
				string strMethod = "";
				int nCondition = 0;
				
				// The old index is saved before Clear so a reload keeps the same position. If the
				// old index was 3 and the new list has 2 items, the last item, index 1, is
				// selected.
				nCondition = cbConditions.SelectedIndex;
				cbConditions.Items.Clear();
				
				strCondition = _Data.FilterQuery.GetFirstCondition();
				
				//Load Conditions		
				while(strCondition != null)
				{
					cbConditions.Items.Add(strCondition);
					strCondition = _Data.FilterQuery.GetNextCondition();
				}
				
				if(nCondition < cbConditions.Items.Count)
				{
					// Setting SelectedIndex raises cbConditions_SelectedIndexChanged before the
					// visibility step below has run.
					cbConditions.SelectedIndex = nCondition;
				}
				else
				{
					cbConditions.SelectedIndex = cbConditions.Items.Count-1;
				}

				if ( this.cbConditions.SelectedItem == null )
				{
					this.cbConditions.SelectedItem = this.cbConditions.Items[0];
				}

				strCondition = _Data.FilterQuery.GetFirstCondition();

				if( strCondition != null)
				{
					// Moves the cursor forward to the selected condition, skipping empty names, so
					// the GetConditionProperty calls below read that condition.
					while(!this.cbConditions.SelectedItem.ToString().Equals(strCondition) || strCondition == "")
					{
						strCondition = _Data.FilterQuery.GetNextCondition();
					}

					strMethod = _Data.FilterQuery.GetConditionProperty("ValidationMethod");

					if(strMethod.Equals("NoValue"))
					{
						tbValue.Enabled = false;
					}
					else
					{
						tbValue.Enabled = true;
					}

					string strStdValues = _Data.FilterQuery.GetQueryProperty("stdValues");
					string szLock = _Data.FilterQuery.GetQueryProperty("stdValuesRO");

					// A query with no stdValues property takes its value in the text box.
					if(strStdValues != null && strStdValues.Trim().Length != 0)
					{
						tbValue.Visible = false;
						cbValue.Visible = true;

						string[]  astrStdValues;

						// A stdValues value of "TCP;UDP" gives two list entries.
						astrStdValues = strStdValues.Split(new char[] {';'});

						cbValue.Items.Clear();

						foreach(string Values in astrStdValues)
						{
							cbValue.Items.Add(Values);
						}

						// "true" allows only list entries and "false" also allows typing. An empty
						// value keeps the designer style, DropDownList.
						if(szLock.Trim().Length != 0)
						{
							bool cbLocked = bool.Parse(szLock);

							if(cbLocked == true)
							{
								cbValue.DropDownStyle = ComboBoxStyle.DropDownList;
							}
							else
							{
								cbValue.DropDownStyle = ComboBoxStyle.DropDown;
							}
						}
					}
					else
					{
						tbValue.Visible = true;
						cbValue.Visible = false;
					}
				}
			}

			// The controls are only disabled here and are never re-enabled when _IsFirst is false.
			if(_IsFirst)
			{
				cbLinkOperator.Enabled = false;
				lblLinkOperator.Enabled = false;
			} 

			// Runs after the visibility choice. Any text typed for an earlier condition is
			// dropped, and LoadFields writes its stored value after this call.
			tbValue.Text = "";
		}
		

		/// <summary>
		/// Returns the text of whichever value control LoadConditions made visible, so validation
		/// checks what the user actually sees.
		/// </summary>
		private string CurrentValueText()
		{
			if (tbValue.Visible == true)
			{
				return tbValue.Text;
			}
			else
			{
				return cbValue.Text;
			}
		}

		
		/// <summary>
		/// Returns true without any checks when the query name is not found. Otherwise it moves the
		/// cursor to the selected condition and checks the value by that condition's
		/// ValidationMethod. On failure it shows a warning and returns false.
		/// </summary>
		public bool validateData(bool silent)
		{
			if(_Data.FilterQuery.MoveToQuery( sFilterName ))
			{
				string strCondition = _Data.FilterQuery.GetFirstCondition();
				
				while(!this.cbConditions.SelectedItem.ToString().Equals(strCondition) || strCondition == "")
				{
					strCondition = _Data.FilterQuery.GetNextCondition();
				}
			
				string strMethod = _Data.FilterQuery.GetConditionProperty("ValidationMethod");

				switch(strMethod)
				{
					case "NoInvalidChars":

						if(CurrentValueText().Trim().Length == 0)
						{
							MessageBox.Show(this,_Strings.GetString("IDS_ERROR_VALUE") ,
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);

							tbValue.Focus();
							return false;
						}
						else
						{
							// Used as a set of characters, not as a pattern, so '[' and ']' are
							// rejected too. The first character of this string found in the value
							// is the one reported; "a.b" reports '.'.
							string badChars = "[!@#$%^&*~<>?\\/:.{}+=']";

							for(int i=0;i<=badChars.Length-1;i++)
							{
								if(CurrentValueText().IndexOf(badChars[i].ToString()) != -1)
								{
									MessageBox.Show(this, _Strings.GetString("IDS_ERROR_INVALID_CHARS") + 
										badChars[i].ToString(), 
										_Strings.GetString("IDS_MsgBox_Title"), 
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);

									tbValue.Focus();
									return false;
								}
							}
						}
						break;

					case "NoValue":

						break;

					case "PositiveNumber":

						// Input that is not a number, or that overflows, such as "3000000000",
						// makes Parse throw and is reported. Zero and negative numbers are
						// rejected below.
						int iPosNumber =-1;

						try
						{
							iPosNumber=Int32.Parse(CurrentValueText().Trim());
						}
						catch(Exception )
						{
							MessageBox.Show(this, _Strings.GetString("IDS_ERROR_INVALID_NUMBER"),
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);

							tbValue.Focus();
							return false;
						}
						
						if ( iPosNumber <= 0 )
						{
							MessageBox.Show(this, _Strings.GetString("IDS_ERROR_INVALID_NUMBER"),
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);

							tbValue.Focus();							
							return false;
						}
						break;

					case "TcpUdpPort":
						
						int iPortNumber =-1;
						
						try
						{
							iPortNumber=Int32.Parse(CurrentValueText().Trim());
						}
						catch(Exception )
						{
							MessageBox.Show(this, _Strings.GetString("IDS_INVALIDPORTNUMBER"),
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							
							tbValue.Focus();
							return false;
						}
						
						// Accepts 1 to 65535, so "0" and "70000" are both rejected.
						if ( iPortNumber < 1 || iPortNumber > 65535 )
						{
							MessageBox.Show(this, _Strings.GetString("IDS_INVALIDPORTNUMBER"),
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							
							tbValue.Focus();							
							return false;
						}
						break;

					// Like NoValue, any value, including an empty one, passes.
					case "AllowEmptyValue":

						break;

					default:

						// Any method not listed above needs a non-blank value.
						if(CurrentValueText().Trim().Length == 0)
						{
							MessageBox.Show(this, _Strings.GetString("IDS_ERROR_VALUE") ,
								_Strings.GetString("IDS_MsgBox_Title"), 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);

							tbValue.Focus();
							return false;
						}
						break;
				}
			}

			return true;
		}
		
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
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectCondition));
			this.lblDescription = new System.Windows.Forms.Label();
			this.gbConditions = new System.Windows.Forms.GroupBox();
			this.cbLinkOperator = new System.Windows.Forms.ComboBox();
			this.lblLinkOperator = new System.Windows.Forms.Label();
			this.lblFilter = new System.Windows.Forms.Label();
			this.lblSummary = new System.Windows.Forms.Label();
			this.lblSummaryTitle = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.cbConditions = new System.Windows.Forms.ComboBox();
			this.lblCondition = new System.Windows.Forms.Label();
			this.lblPropertyValue = new System.Windows.Forms.Label();
			this.lblProperty = new System.Windows.Forms.Label();
			this.cbValue = new System.Windows.Forms.ComboBox();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.gbConditions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(56, 24);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(152, 16);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "label1";
			// 
			// gbConditions
			// 
			this.gbConditions.Controls.Add(this.cbLinkOperator);
			this.gbConditions.Controls.Add(this.lblLinkOperator);
			this.gbConditions.Controls.Add(this.lblFilter);
			this.gbConditions.Controls.Add(this.lblSummary);
			this.gbConditions.Controls.Add(this.lblSummaryTitle);
			this.gbConditions.Controls.Add(this.lblValue);
			this.gbConditions.Controls.Add(this.cbConditions);
			this.gbConditions.Controls.Add(this.lblCondition);
			this.gbConditions.Controls.Add(this.lblPropertyValue);
			this.gbConditions.Controls.Add(this.lblProperty);
			this.gbConditions.Controls.Add(this.cbValue);
			this.gbConditions.Controls.Add(this.tbValue);
			this.gbConditions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbConditions.Location = new System.Drawing.Point(8, 70);
			this.gbConditions.Name = "gbConditions";
			this.gbConditions.Size = new System.Drawing.Size(315, 242);
			this.gbConditions.TabIndex = 1;
			this.gbConditions.TabStop = false;
			this.gbConditions.Text = "groupBox1";
			// 
			// cbLinkOperator
			// 
			this.cbLinkOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLinkOperator.Items.AddRange(new object[] {
																"and",
																"or"});
			this.cbLinkOperator.Location = new System.Drawing.Point(6, 138);
			this.cbLinkOperator.Name = "cbLinkOperator";
			this.cbLinkOperator.Size = new System.Drawing.Size(134, 21);
			this.cbLinkOperator.TabIndex = 11;
			// 
			// lblLinkOperator
			// 
			this.lblLinkOperator.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLinkOperator.Location = new System.Drawing.Point(6, 122);
			this.lblLinkOperator.Name = "lblLinkOperator";
			this.lblLinkOperator.Size = new System.Drawing.Size(244, 14);
			this.lblLinkOperator.TabIndex = 10;
			this.lblLinkOperator.Text = "Filter &property condition when added:";
			// 
			// lblFilter
			// 
			this.lblFilter.Location = new System.Drawing.Point(6, 20);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(272, 16);
			this.lblFilter.TabIndex = 9;
			this.lblFilter.Text = "label1";
			// 
			// lblSummary
			// 
			this.lblSummary.Location = new System.Drawing.Point(8, 184);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Size = new System.Drawing.Size(288, 50);
			this.lblSummary.TabIndex = 8;
			this.lblSummary.Text = "label2";
			// 
			// lblSummaryTitle
			// 
			this.lblSummaryTitle.Location = new System.Drawing.Point(8, 164);
			this.lblSummaryTitle.Name = "lblSummaryTitle";
			this.lblSummaryTitle.Size = new System.Drawing.Size(100, 16);
			this.lblSummaryTitle.TabIndex = 7;
			this.lblSummaryTitle.Text = "label2";
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(6, 97);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(56, 16);
			this.lblValue.TabIndex = 6;
			this.lblValue.Text = "label2";
			// 
			// cbConditions
			// 
			this.cbConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbConditions.Location = new System.Drawing.Point(72, 70);
			this.cbConditions.Name = "cbConditions";
			this.cbConditions.Size = new System.Drawing.Size(208, 21);
			this.cbConditions.TabIndex = 4;
			this.cbConditions.SelectedIndexChanged += new System.EventHandler(this.cbConditions_SelectedIndexChanged);
			// 
			// lblCondition
			// 
			this.lblCondition.Location = new System.Drawing.Point(6, 70);
			this.lblCondition.Name = "lblCondition";
			this.lblCondition.Size = new System.Drawing.Size(64, 16);
			this.lblCondition.TabIndex = 3;
			this.lblCondition.Text = "label2";
			// 
			// lblPropertyValue
			// 
			this.lblPropertyValue.Location = new System.Drawing.Point(72, 44);
			this.lblPropertyValue.Name = "lblPropertyValue";
			this.lblPropertyValue.Size = new System.Drawing.Size(208, 16);
			this.lblPropertyValue.TabIndex = 2;
			this.lblPropertyValue.Text = "label2";
			// 
			// lblProperty
			// 
			this.lblProperty.Location = new System.Drawing.Point(6, 44);
			this.lblProperty.Name = "lblProperty";
			this.lblProperty.Size = new System.Drawing.Size(64, 16);
			this.lblProperty.TabIndex = 1;
			this.lblProperty.Text = "label2";
			// 
			// cbValue
			// 
			this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbValue.Location = new System.Drawing.Point(72, 97);
			this.cbValue.Name = "cbValue";
			this.cbValue.Size = new System.Drawing.Size(208, 21);
			this.cbValue.TabIndex = 15;
			this.cbValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbValue_KeyUp);
			this.cbValue.SelectedIndexChanged += new System.EventHandler(this.cbValue_SelectedIndexChanged);
			// 
			// tbValue
			// 
			this.tbValue.Location = new System.Drawing.Point(72, 97);
			this.tbValue.Name = "tbValue";
			this.tbValue.Size = new System.Drawing.Size(208, 20);
			this.tbValue.TabIndex = 5;
			this.tbValue.Text = "";
			this.tbValue.EnabledChanged += new System.EventHandler(this.tbValue_EnabledChanged);
			this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
			this.tbValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbValue_KeyUp);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(315, 2);
			this.label6.TabIndex = 10;
			// 
			// SelectCondition
			// 
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.gbConditions);
			this.Controls.Add(this.lblDescription);
			this.Name = "SelectCondition";
			this.Size = new System.Drawing.Size(328, 320);
			this.Load += new System.EventHandler(this.SelectCondition_Load);
			this.gbConditions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void SelectCondition_Load(object sender, System.EventArgs e)
		{
		
		
		}

		/// <summary>
		/// Also fires while LoadConditions is changing the selection. That is why it picks the
		/// value control from stdValues directly rather than from tbValue.Visible, which may not be
		/// set yet.
		/// </summary>
		private void cbConditions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Data.FilterQuery.MoveToQuery( sFilterName ))
			{
				// With nothing selected, it falls back to the first entry before walking the
				// cursor.
				if ( this.cbConditions.SelectedItem == null )
				{
					this.cbConditions.SelectedItem = this.cbConditions.Items[0];
				}
				
				string strCondition = _Data.FilterQuery.GetFirstCondition();

				if( strCondition != null )
				{
					while( !cbConditions.SelectedItem.ToString().Equals(strCondition) || strCondition == "")
					{
						strCondition = _Data.FilterQuery.GetNextCondition();
					}
					
					string strMethod = _Data.FilterQuery.GetConditionProperty("ValidationMethod");
					
					if(strMethod.Equals("NoValue"))
					{
						tbValue.Enabled = false;
					}
					else
					{
						tbValue.Enabled = true;
					}
			
					this.Refresh();
	
					string sDescription = _Data.FilterQuery.GetConditionProperty("Description");
					string strStdValues = _Data.FilterQuery.GetQueryProperty("stdValues");

					if(strStdValues == null || strStdValues.Trim().Length == 0)
					{
						if(tbValue.Text.Trim().Length != 0)
						{
							sDescription = sDescription.Replace("[Value]","[" + tbValue.Text + "]");
						}
					}
					else
					{
						if(cbValue.Text.Trim().Length != 0)
						{
							sDescription = sDescription.Replace("[Value]","[" + cbValue.Text + "]");
						}
					}
				
					lblSummary.Text = sDescription;
				}

			}
		}

		/// <summary>
		/// A NoValue condition disables the box, and clearing it here stops old text from reaching
		/// GetConditionItem or the summary.
		/// </summary>
		private void tbValue_EnabledChanged(object sender, System.EventArgs e)
		{
			if(tbValue.Enabled == false)
			{
				tbValue.Text = "";
			}
		}

		/// <summary>
		/// Rebuilds the summary on every key release, using the condition the cursor currently
		/// points at.
		/// </summary>
		private void tbValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string sDescription = _Data.FilterQuery.GetConditionProperty("Description");

			if(tbValue.Text.Trim().Length != 0)
			{
				sDescription = sDescription.Replace("[Value]","[" + tbValue.Text + "]");
			}
				
			lblSummary.Text = sDescription;
		}
 
		/// <summary>
		/// Writes the control state into the existing item, or into a new one when none was given,
		/// and returns that same object. Both the condition's index and its text are stored, and
		/// the value is trimmed.
		/// </summary>
		public FilterConditionsPage.ConditionItem GetConditionItem()
		{
			if(_ConditionItem == null)
			{
				_ConditionItem = new FilterConditionsPage.ConditionItem();
			}

			_ConditionItem.Name = sFilterName;
			_ConditionItem.ImageIndex = nImageIndex;
			_ConditionItem.Condition = cbConditions.SelectedIndex;
			_ConditionItem.StrCondition = cbConditions.SelectedItem as string;
			
			if (tbValue.Visible == true)
			{
				_ConditionItem.Value = tbValue.Text.Trim();
			}
			else
			{
				_ConditionItem.Value = cbValue.Text.Trim();
			}
			
			// Null when no link operator is selected.
			_ConditionItem.Operator = cbLinkOperator.SelectedItem as string;
			
			return _ConditionItem;
		}

		private void cbValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			string sDescription = _Data.FilterQuery.GetConditionProperty("Description");

			if(cbValue.Text.Trim().Length != 0)
			{
				sDescription = sDescription.Replace("[Value]","[" + cbValue.Text + "]");
			}
				
			lblSummary.Text = sDescription;
		}

		/// <summary>
		/// Handles picking a value from the list, which may not raise KeyUp, so the summary stays
		/// current either way.
		/// </summary>
		private void cbValue_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sDescription = _Data.FilterQuery.GetConditionProperty("Description");

			if (cbValue.Text.Trim().Length != 0)
			{
				sDescription = sDescription.Replace("[Value]","[" + cbValue.Text + "]");
			}
				
			lblSummary.Text = sDescription;
		}

		private void tbValue_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
