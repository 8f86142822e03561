// Stand-in of the Bugly crash-reporter agent: records the app version and each reported exception
// in Reports; nothing is sent anywhere.
using System.Collections.Generic;

public static class BuglyAgent
{
	public class Report
	{
		public string name, message, stackTrace, appver;
	}

	public static string appver { get; set; }

	public static readonly List<Report> Reports = new List<Report>();

	public static void ReportException(string name, string message, string stackTrace)
	{
		lock (Reports)
			Reports.Add(new Report { name = name, message = message, stackTrace = stackTrace, appver = appver });
	}
}
