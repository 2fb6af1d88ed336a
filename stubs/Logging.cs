// Stand-in for the GfiLogging and LandetroLogging assemblies, which are not available: each entry
// is appended, with its time and type, to a log file beside the program (Reporter.log).
using System;
using System.IO;

namespace GfiLogging
{
	public enum GFILogType
	{
		debug, error, Error, GFIDebugInfo, GFIErrorMessage, ilInformation, Informational
	}

	public class GFILog
	{
		private static readonly object _Lock = new object();

		public static void LogEntry(GFILogType type, string message)
		{
			Write(type.ToString(), message);
		}

		public static void LogEntry(GFILogType type, string format, params object[] args)
		{
			Write(type.ToString(), string.Format(format, args));
		}

		internal static void Write(string type, string message)
		{
			lock (_Lock)
			{
				File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reporter.log"),
					DateTime.Now.ToString("s") + " " + type + " " + message + Environment.NewLine);
			}
		}
	}
}

namespace LandetroLogging
{
	public enum LANDETROLogType
	{
		Error, error, ERROR, LOG_ERROR, Tool
	}

	public class LANDETROLog
	{
		public static void LogEntry(LANDETROLogType type, string message)
		{
			GfiLogging.GFILog.Write(type.ToString(), message);
		}
	}
}
