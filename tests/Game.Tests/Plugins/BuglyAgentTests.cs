using Xunit;

// Bugly stand-in: reports are recorded with the app version, nothing is sent.
public class BuglyAgentTests
{
	[Fact]
	public void ReportException_records_the_report_and_the_app_version()
	{
		lock (BuglyAgent.Reports) BuglyAgent.Reports.Clear();
		BuglyAgent.appver = "1.0.3.45";
		BuglyAgent.ReportException("e", "msg", "stack");
		var r = Assert.Single(BuglyAgent.Reports);
		Assert.Equal("e", r.name);
		Assert.Equal("msg", r.message);
		Assert.Equal("stack", r.stackTrace);
		Assert.Equal("1.0.3.45", r.appver);
	}
}
