using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Security;
using System.Resources;
using Lorvirel.TimeStation;

/// <summary>
/// This user control is used to prompt an employee to select a Job Code
/// before a Clock In or Clock Out occurs.
/// </summary>
public partial class JobCodeControl : System.Web.UI.UserControl
{
    /// <summary>
    /// Handles the Page_Load method
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The EventArgs e</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A user control's Page_LoadComplete is not wired by ASP.NET, so it is hooked to the page's event.
        Page.LoadComplete += Page_LoadComplete;
    }

    protected void Page_LoadComplete(Object sender, EventArgs e)
    {
        // The refresh is set only while this part is shown, so hidden use does not reload the
        // page.
        if (this.Visible)
        { 
            // This sticks the auto-refresh metatag in the head to cause the HTML page to reload every 20 seconds.
            metaRefresh.Attributes["HTTP-EQUIV"] = "refresh";
            metaRefresh.Attributes["content"] = "20";
        }
    }

    /// <summary>
    /// Only records the choice in session; nothing here clocks the employee in. The page mode
    /// "JobCode-Process" tells the next step to act on InOrOut and JobCode.
    /// </summary>
    protected void btnClockIn_ServerClick(object sender, EventArgs e)
    {
        Session["InOrOut"] = "IN";
        // SelectedValue is an empty string when nothing is selected, so an empty job code can be
        // stored.
        Session["JobCode"] = JobCodeList.SelectedValue;
        Session["PageMode"] = "JobCode-Process";
    }

    protected void btnClockOut_ServerClick(object sender, EventArgs e)
    {
        Session["InOrOut"] = "OUT";
        Session["JobCode"] = JobCodeList.SelectedValue;
        Session["PageMode"] = "JobCode-Process";
    }

    /// <summary>
    /// This public method is called from the Default.aspx code behind page to load this user control.
    /// </summary>
    /// <param name="employeeid">The Employee ID of the employee requesting a Clock In or Clock Out</param>
    /// <param name="currentdate">The current date</param>
    public void LoadJobCodes(decimal employeeid, DateTime currentdate)
    {
        TimeStationDataAccess da = new TimeStationDataAccess();

        // Fills JobCodeList directly, so its items reflect this employee and date.
        da.LoadJobCodes(employeeid, currentdate, JobCodeList);

        // With no job codes the prompt is cleared so the employee is not asked to choose from an
        // empty list.
        if (JobCodeList.Items.Count > 0)
            MessageConfirmation = "Select Job Code, then Clock In or Out";
        else
            MessageConfirmation = "";
    }

    /// <summary>
    /// Gets or sets the Message HTML control.
    /// </summary>
    public string MessageText
    {
        get
        {
            return Message.InnerHtml;
        }
        set
        {
            Message.InnerHtml = value;
        }
    }

    /// <summary>
    /// Gets or sets the Confirmation HTML control.
    /// </summary>
    public string MessageConfirmation
    {
        get
        {
            return Confirmation.InnerHtml;
        }
        set
        {
            // InnerHtml is not encoded; values are rendered as markup.
            Confirmation.InnerHtml = value;
        }
    }
}
