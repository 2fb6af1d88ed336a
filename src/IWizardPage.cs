/*
 * Contract for a wizard page that exposes its control and shared WizardData, validates input and
 * saves it to filter or schedule data.
 */
using System.Windows.Forms;

namespace Reporter.CustomReports
{
	public interface IWizardPage
	{
		int InitializePage();
		reporterCRMI.ResStrings Strings {get; set;}
		bool ValidateData();
		Control Page  { get; } 
		WizardData	Data { get; set; } 
		void SaveData(reporterCRMI.Filter filter, WizardData wizData);
		void SaveScheduleData(WizardData wizData);
		
	}
}
