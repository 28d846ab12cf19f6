using System.Configuration;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Through the page that start.sh serves. No time clock key is shipped, so it shows the expired licence.
/// </summary>
public class StationPageTests
{
    [Fact]
    public void PageShowsLicenseExpiredAndRefreshesEvery30Seconds()
    {
        string page = new WebClient().DownloadString(ConfigurationManager.AppSettings["StationUrl"]);

        Assert.Contains("<h1>License Expired</h1>", page);
        Assert.Matches(new Regex("<meta(?=[^>]*http-equiv=\"refresh\")(?=[^>]*content=\"30\")", RegexOptions.IgnoreCase), page);
    }
}
