/*
 * Checks that condition items survive a save and a reload through FilterConditionsPage. A page
 * opened in edit mode on a temporary data file gets items put straight into its lvConditions list.
 * SaveData writes them into the filter, and SaveFilters stores the file. A second page opened on
 * that file must then show the same fields in the same order. EditReportPage builds the WizardData
 * both pages share around the file's filter, and Fields turns an item into strings that can be
 * compared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using reporterCRMI;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class FilterConditionsPageTests
	{
		[Fact]
		public void SavedConditionsReadBackInOrderWithTheirOperators()
		{
			string file = Path.Combine(Path.GetTempPath(), "conditions-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, "<data><tool id=\"repPlugIn1\"><defaultFilter id=\"d1\" name=\"Default\"/><filter id=\"filterPlugIn1\" name=\"R1\"/></tool></data>");
			// The value mixes separators, quotes, angle brackets, an ampersand, slashes, braces, a
			// percent sign and a double space, so any escaping or splitting in the saved form
			// would show up as a changed value after the reload.
			string value = "a;b,c|d=e:f \"g\" 'h' <i> & \\j/ [Value] {0} %1  k";
			FilterConditionsPage.ConditionItem[] items = {
				Item("Host name", 1, 0, "is equal to", value, null),
				Item("Has alerts", 9, 0, "is true", "", "or"),
				Item("Open port", 3, 1, "is greater than", "80", "and") };

			FilterConditionsPage page = EditReportPage(file);
			Assert.Empty(Conditions(page).Items);
			foreach (FilterConditionsPage.ConditionItem item in items)
				Conditions(page).Items.Add(new ListViewItem(new string[] {"", "", "", ""})).Tag = item;
			Filter filter = page.Data.FilterFramework.FindFilter("filterPlugIn1");
			page.SaveData(filter, page.Data);
			filter.SaveFilters(file);

			ListView loaded = Conditions(EditReportPage(file));
			Assert.Equal(items.Length, loaded.Items.Count);
			for (int i = 0; i < items.Length; i++)
				Assert.Equal(Fields(items[i]), Fields((FilterConditionsPage.ConditionItem) loaded.Items[i].Tag));
			Assert.Equal(value, loaded.Items[0].SubItems[2].Text);
			File.Delete(file);
		}

		static FilterConditionsPage EditReportPage(string file)
		{
			Framework framework = new Framework();
			framework.SetXMLFileName(file);
			WizardData data = new WizardData(WizardType.EditReport);
			data.FilterId = "filterPlugIn1";
			data.FilterFramework = framework.LNSSData;
			FilterConditionsPage page = new FilterConditionsPage();
			page.Data = data;
			// Both the empty first page and the reloaded page must initialize with a result of 1.
			Assert.Equal(1, page.InitializePage());
			return page;
		}

		static ListView Conditions(FilterConditionsPage page)
		{
			return (ListView) page.Controls.Find("lvConditions", true)[0];
		}

		static FilterConditionsPage.ConditionItem Item(string name, int imageIndex, int condition, string strCondition, string value, string op)
		{
			FilterConditionsPage.ConditionItem item = new FilterConditionsPage.ConditionItem();
			item.Name = name;
			item.ImageIndex = imageIndex;
			item.Condition = condition;
			item.StrCondition = strCondition;
			item.Value = value;
			item.Operator = op;
			return item;
		}

		/// <summary>
		/// A null string reads back as "" (SelectCondition leaves a null operator when none is
		/// selected).
		/// </summary>
		static string[] Fields(FilterConditionsPage.ConditionItem item)
		{
			return new string[] { item.Name, item.ImageIndex.ToString(), item.Condition.ToString(), item.StrCondition, item.Value, item.Operator == null ? "" : item.Operator };
		}
	}
}
