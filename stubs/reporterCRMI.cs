// Stand-in for the reporterCRMI assembly, which is not available: the XML data file (tools, their
// default and saved filters), the queries file, the schedule file, the strings file, the plug-in
// settings and the scheduler lock, with only the members the wizard calls.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace reporterCRMI
{
	/// <summary>
	/// Opens an XML file and hands out the views the wizard reads it through.
	/// </summary>
	public class Framework
	{
		private XmlDocument _Document;

		/// <summary>
		/// Loads the file; a leading backslash is dropped when the name without it exists.
		/// </summary>
		public void SetXMLFileName(string fileName)
		{
			_Document = new XmlDocument();
			_Document.Load(FilePath(fileName));
		}

		internal static string FilePath(string fileName)
		{
			if (fileName.StartsWith("\\") && !File.Exists(fileName) && File.Exists(fileName.Substring(1)))
				return fileName.Substring(1);
			return fileName;
		}

		public FilterFramework LNSSData
		{
			get { return new FilterFramework(_Document); }
		}

		public ScheduleSettings ScheduleReports
		{
			get { return new ScheduleSettings(_Document); }
		}

		public ScheduleSettings ScheduleSettings
		{
			get { return new ScheduleSettings(_Document); }
		}
	}

	/// <summary>
	/// The tools of a data file (tool elements), each with a defaultFilter and saved filter
	/// elements; a cursor stands on the current tool.
	/// </summary>
	public class FilterFramework
	{
		private XmlDocument _Document;
		private XmlElement _Tool;

		public FilterFramework(XmlDocument document)
		{
			_Document = document;
			_Tool = (XmlElement) document.DocumentElement.SelectSingleNode("tool");
		}

		/// <summary>
		/// Moves to the tool with that id, or to the tool that holds the filter with that id;
		/// any other id leaves the cursor where it is.
		/// </summary>
		public void MoveToTool(string toolId)
		{
			foreach (XmlElement tool in _Document.DocumentElement.SelectNodes("tool"))
			{
				if (tool.GetAttribute("id") == toolId)
				{
					_Tool = tool;
					return;
				}
			}
			XmlElement filter = FindElement(_Document.DocumentElement, toolId);
			if (filter != null)
				_Tool = (XmlElement) filter.ParentNode;
		}

		public Filter GetDefaultFilter()
		{
			XmlElement node = _Tool == null ? null : (XmlElement) _Tool.SelectSingleNode("defaultFilter");
			return node == null ? null : new Filter(node, _Document);
		}

		public Filter FindFilter(string id)
		{
			XmlElement node = FindElement(_Document.DocumentElement, id);
			return node == null ? null : new Filter(node, _Document);
		}

		/// <summary>
		/// Adds a filter to the current tool, starting as a copy of the tool's default filter.
		/// </summary>
		public Filter AddFilter(string name)
		{
			XmlElement filter = _Document.CreateElement("filter");
			XmlElement defaultFilter = (XmlElement) _Tool.SelectSingleNode("defaultFilter");
			if (defaultFilter != null)
			{
				foreach (XmlAttribute attribute in defaultFilter.Attributes)
					filter.SetAttribute(attribute.Name, attribute.Value);
				foreach (XmlNode child in defaultFilter.ChildNodes)
					filter.AppendChild(child.CloneNode(true));
			}
			filter.SetAttribute("name", name);
			_Tool.AppendChild(filter);
			return new Filter(filter, _Document);
		}

		/// <summary>
		/// True when a filter other than filterId, in tool toolId (in the whole file when there is
		/// no such tool), already has that name.
		/// </summary>
		public bool NodeExists(string name, string filterId, string toolId)
		{
			XmlElement scope = _Document.DocumentElement;
			foreach (XmlElement tool in _Document.DocumentElement.SelectNodes("tool"))
			{
				if (tool.GetAttribute("id") == toolId)
					scope = tool;
			}
			foreach (XmlElement filter in scope.SelectNodes(".//filter"))
			{
				if (filter.GetAttribute("name") == name && filter.GetAttribute("id") != filterId)
					return true;
			}
			return false;
		}

		private static XmlElement FindElement(XmlElement root, string id)
		{
			foreach (XmlElement filter in root.SelectNodes("tool/filter|tool/defaultFilter"))
			{
				if (filter.GetAttribute("id") == id)
					return filter;
			}
			return null;
		}
	}

	/// <summary>
	/// One filter element: its own attributes, and child elements named after its tabs.
	/// </summary>
	public class Filter
	{
		private XmlElement _Node;
		private XmlDocument _Document;
		private string _TabName;

		public Filter(XmlElement node, XmlDocument document)
		{
			_Node = node;
			_Document = document;
		}

		public void SelectTab(string tabName)
		{
			_TabName = tabName;
		}

		public XmlNode returnCurrentTabNode()
		{
			return _Node.SelectSingleNode(_TabName);
		}

		/// <summary>
		/// A property of the selected tab (inTab) or of the filter itself; null when absent.
		/// </summary>
		public string GetProperty(string name, bool inTab)
		{
			XmlElement node = inTab ? (XmlElement) returnCurrentTabNode() : _Node;
			if (node == null || !node.HasAttribute(name))
				return null;
			return node.GetAttribute(name);
		}

		/// <summary>
		/// Writes a property, creating the selected tab when missing; null removes it.
		/// </summary>
		public void SetProperty(string name, bool inTab, string value)
		{
			XmlElement node = _Node;
			if (inTab)
			{
				node = (XmlElement) returnCurrentTabNode();
				if (node == null)
					node = (XmlElement) _Node.AppendChild(_Document.CreateElement(_TabName));
			}
			if (value == null)
				node.RemoveAttribute(name);
			else
				node.SetAttribute(name, value);
		}

		public void SaveFilters(string fileName)
		{
			_Document.Save(Framework.FilePath(fileName));
		}
	}

	/// <summary>
	/// The condition fields of a queries file: query elements holding condition elements, each
	/// with its properties as attributes; one cursor for queries, one for conditions.
	/// </summary>
	public class FilterQuery
	{
		private XmlNodeList _Queries;
		private int _Query = -1;
		private XmlNodeList _Conditions;
		private int _Condition = -1;

		public FilterQuery(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			_Queries = document.DocumentElement.SelectNodes("query");
		}

		public string GetFirstQuery()
		{
			_Query = -1;
			return GetNextQuery();
		}

		public string GetNextQuery()
		{
			if (_Query + 1 >= _Queries.Count)
				return null;
			return Name(_Queries[++_Query]);
		}

		public bool MoveToQuery(string name)
		{
			for (int i = 0; i < _Queries.Count; i++)
			{
				if (Name(_Queries[i]) == name)
				{
					_Query = i;
					return true;
				}
			}
			return false;
		}

		public string GetQueryProperty(string name)
		{
			return Property(_Queries[_Query], name);
		}

		public string GetFirstCondition()
		{
			_Conditions = _Queries[_Query].SelectNodes("condition");
			_Condition = -1;
			return GetNextCondition();
		}

		public string GetNextCondition()
		{
			if (_Condition + 1 >= _Conditions.Count)
				return null;
			return Name(_Conditions[++_Condition]);
		}

		public string GetConditionProperty(string name)
		{
			return Property(_Conditions[_Condition], name);
		}

		private static string Name(XmlNode node)
		{
			return ((XmlElement) node).GetAttribute("name");
		}

		private static string Property(XmlNode node, string name)
		{
			XmlElement element = (XmlElement) node;
			return element.HasAttribute(name) ? element.GetAttribute(name) : null;
		}
	}

	/// <summary>
	/// The members the past-scans page reads a scheduled report through.
	/// </summary>
	public interface IScheduledReport
	{
		bool MoveToReport(string id);
		void SetScheduledWorkingNode(string nodeName);
		string GetProperty(string name);
	}

	/// <summary>
	/// A schedule file: report elements (the scheduled reports, with child nodes such as tabPeriod,
	/// folder and email) and top-level default nodes (folder, email). Properties are attributes of
	/// the working node.
	/// </summary>
	public class ScheduleSettings : IScheduledReport
	{
		private static readonly byte[] _Key = Encoding.ASCII.GetBytes("ScheduleSettings.EncryptProperty");
		private XmlDocument _Document;
		private XmlElement _Report;
		private XmlElement _Working;

		public ScheduleSettings(XmlDocument document)
		{
			_Document = document;
		}

		public bool MoveToReport(string id)
		{
			foreach (XmlElement report in _Document.DocumentElement.SelectNodes("report"))
			{
				if (report.GetAttribute("id") == id)
				{
					_Report = _Working = report;
					return true;
				}
			}
			return false;
		}

		public bool MoveFirstReport()
		{
			return MoveTo((XmlElement) _Document.DocumentElement.SelectSingleNode("report"));
		}

		public bool MoveNextReport()
		{
			return MoveTo((XmlElement) _Report.SelectSingleNode("following-sibling::report"));
		}

		private bool MoveTo(XmlElement report)
		{
			if (report == null)
				return false;
			_Report = _Working = report;
			return true;
		}

		public void CreateScheduledReportNode()
		{
			XmlElement report = _Document.CreateElement("report");
			report.SetAttribute("id", Guid.NewGuid().ToString());
			MoveTo((XmlElement) _Document.DocumentElement.AppendChild(report));
		}

		/// <summary>
		/// The working node becomes the named child of the current report, created when missing.
		/// </summary>
		public void SetScheduledWorkingNode(string nodeName)
		{
			_Working = Child(_Report, nodeName);
		}

		/// <summary>
		/// The working node becomes the named top-level default node.
		/// </summary>
		public void SetWorkingNode(string nodeName)
		{
			_Working = Child(_Document.DocumentElement, nodeName);
		}

		private XmlElement Child(XmlElement parent, string name)
		{
			XmlElement child = (XmlElement) parent.SelectSingleNode(name);
			if (child == null)
				child = (XmlElement) parent.AppendChild(_Document.CreateElement(name));
			return child;
		}

		public string GetProperty(string name)
		{
			return _Working.HasAttribute(name) ? _Working.GetAttribute(name) : null;
		}

		public void SetProperty(string name, string value)
		{
			_Working.SetAttribute(name, value);
		}

		public string GetEncryptProperty(string name)
		{
			string value = GetProperty(name);
			if (value == null || value.Length == 0)
				return value;
			byte[] data = Convert.FromBase64String(value);
			using (Aes aes = Aes.Create())
			{
				byte[] iv = new byte[16];
				Array.Copy(data, iv, 16);
				byte[] text = aes.CreateDecryptor(_Key, iv).TransformFinalBlock(data, 16, data.Length - 16);
				return Encoding.UTF8.GetString(text);
			}
		}

		public void SetEncryptProperty(string name, string value)
		{
			if (value == null || value.Length == 0)
			{
				SetProperty(name, value);
				return;
			}
			using (Aes aes = Aes.Create())
			{
				byte[] text = Encoding.UTF8.GetBytes(value);
				byte[] cipher = aes.CreateEncryptor(_Key, aes.IV).TransformFinalBlock(text, 0, text.Length);
				byte[] data = new byte[16 + cipher.Length];
				aes.IV.CopyTo(data, 0);
				cipher.CopyTo(data, 16);
				SetProperty(name, Convert.ToBase64String(data));
			}
		}

		/// <summary>
		/// Copies a filter tab into the current report, replacing a child of the same name.
		/// </summary>
		public void CreateTab(XmlNode tab)
		{
			if (tab == null)
				return;
			XmlNode copy = _Document.ImportNode(tab, true);
			XmlNode old = _Report.SelectSingleNode(tab.Name);
			if (old != null)
				_Report.ReplaceChild(copy, old);
			else
				_Report.AppendChild(copy);
		}

		public void SaveConfigFile(string fileName)
		{
			_Document.Save(Framework.FilePath(fileName));
		}
	}

	/// <summary>
	/// A strings file: module elements holding string elements (id attribute, text content).
	/// </summary>
	public class ResStrings
	{
		private XmlDocument _Document = new XmlDocument();
		private XmlElement _Module;

		public ResStrings(string fileName)
		{
			_Document.Load(fileName);
		}

		public void SetModule(string module)
		{
			_Module = null;
			foreach (XmlElement element in _Document.DocumentElement.SelectNodes("module"))
			{
				if (element.GetAttribute("name") == module)
					_Module = element;
			}
		}

		/// <summary>
		/// The text of the key in the selected module; the key itself when it is not there.
		/// </summary>
		public string GetString(string key)
		{
			if (_Module != null)
			{
				foreach (XmlElement element in _Module.SelectNodes("string"))
				{
					if (element.GetAttribute("id") == key)
						return element.InnerText;
				}
			}
			return key;
		}
	}

	/// <summary>
	/// A plug-in's settings, given by the host as the environment variables
	/// &lt;pluginId&gt;_PluginFolder and &lt;pluginId&gt;_ModuleStringsFile.
	/// </summary>
	public class PluginConfig
	{
		private string _PluginId;

		public PluginConfig(string pluginId)
		{
			_PluginId = pluginId;
		}

		public string PluginFolder
		{
			get { return Environment.GetEnvironmentVariable(_PluginId + "_PluginFolder"); }
		}

		public string ModuleStringsFile
		{
			get { return Environment.GetEnvironmentVariable(_PluginId + "_ModuleStringsFile"); }
		}
	}

	/// <summary>
	/// A named mutex shared with the scheduler.
	/// </summary>
	public class MutexClass
	{
		private Mutex _Mutex;

		/// <summary>
		/// Returns 1 when the mutex is opened or created.
		/// </summary>
		public int createMutex(bool initialOwner, string name)
		{
			try
			{
				_Mutex = new Mutex(initialOwner, name);
				return 1;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public bool waitMutex(int timeout, bool exitContext)
		{
			try
			{
				return _Mutex.WaitOne(timeout, exitContext);
			}
			catch (AbandonedMutexException)
			{
				return true;
			}
		}

		public void releaseMutex()
		{
			_Mutex.ReleaseMutex();
		}
	}

	/// <summary>
	/// The product's settings key under HKEY_LOCAL_MACHINE, made by its installer.
	/// </summary>
	public class Config
	{
		public static string RegistryConfig = @"SOFTWARE\Reporter\CustomReports";
	}
}
