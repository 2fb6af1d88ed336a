using System;
using System.Resources;
using System.Reflection;


namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for ResxManager.
	/// </summary>
	public class ResxManager
	{
		/// <summary>
		/// Resolves the base name "Reporter.LNSS9Wizard" in the assembly that holds this type.
		/// </summary>
		private ResourceManager resManager; // The resource manager object.
		private static ResxManager resxManager = null;

		/// <summary>
		/// Builds the shared instance on first use.
		/// </summary>
		public static ResxManager GetInstance 
		{
			get 
			{
				if (resxManager == null) 
				{
					resxManager = new ResxManager();
				}
				return resxManager;
			}
		}

		// Constructor - creates ResourceManager object and assign to resManager.
		public ResxManager() 
		{
			resManager = new ResourceManager("Reporter.LNSS9Wizard", this.GetType().Assembly);
		}

		public string GetString(string name)
		{
			if (name == null) 
			{
				throw( new ArgumentNullException("The parameter "+ name + " can not be null."));
			}
		
			// Looks up the current UI culture and returns null when the key is absent.
			return resManager.GetString(name);
		}
	}
}
