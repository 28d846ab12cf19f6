/*
 * Runs a single-page time clock as a state machine keyed by a PageMode string kept in ViewState.
 * OnInit hides every user control and seeds the mode to Login-Start. After postback events are
 * handled, Page_LoadComplete checks the clock key against server time, takes up any one-shot mode
 * handed over through Session, and then renders the branch for the current mode. Credentials,
 * employee id, display name, the in/out choice and the job code are carried between postbacks in
 * Session. Punches go through TimeStationDataAccess, and ProcessPunchResult turns the returned
 * code into a message and the next mode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Lorvirel.TimeStation;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Blanks the page; each mode branch calls this first and then turns on only the controls it
    /// needs.
    /// </summary>
    private void HideUserControls()
    {
        Login1.Visible = false;
        Message1.Visible = false;
        MessageDialog1.Visible = false;
        JobCode1.Visible = false;
    }
    /// <summary>
    /// The key is judged against the time reported by the data layer rather than the web server's
    /// own clock.
    /// </summary>
    private bool IsKeyValid()
    {
        TimeStationDataAccess da = new TimeStationDataAccess();
        DateTime ServerTime = da.GetServerTime();
        return (da.IsTimeClockKeyValid(ServerTime));

    }
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        //first thing we need to do is check the license.
        if (!IsKeyValid())
        {
            // An invalid key wins over any pending Session mode, because the else-if that reads
            // Session is then skipped.
            ViewState["PageMode"] = "License-Expired";

        }
        else if (Session["PageMode"] != null && !string.IsNullOrEmpty(Session["PageMode"].ToString()))
        {
            // Only these three strings are copied into ViewState; any other non-empty value is
            // ignored but still cleared below.
            if (Session["PageMode"].ToString() == "Login-Process")
            {
                ViewState["PageMode"] = "Login-Process";
            }
            else if (Session["PageMode"].ToString() == "JobCode-Process")
            {
                ViewState["PageMode"] = "JobCode-Process";
            }
            else if (Session["PageMode"].ToString() == "JobCode-Confirm")
            {
                ViewState["PageMode"] = "JobCode-Confirm";
            }
            // Clearing makes the Session hand-off one-shot, so a later postback falls back to the
            // ViewState mode instead of repeating a login or punch.
            Session["PageMode"] = "";

        }



        // Relies on OnInit having seeded PageMode, so ToString has a value to work on here.
        if (ViewState["PageMode"].ToString() == "License-Expired")
        {
            HideUserControls();
            // Wipes stored credentials and identity so nothing from the last employee carries
            // over, then leaves the mode at Login-Start so the next postback shows the login form.
            Session["DisplayName"] = "";
            Session["UserName"] = "";
            Session["Password"] = "";
            Session["EmployeeID"] = "";
            Session["DisplayName"] = "";
            Session["InOrOut"] = "";
            ViewState["PageMode"] = "Login-Start";
            Message1.Visible = true;
            Message1.Timeout = 30;
            Message1.MessageText = "<h1>License Expired</h1>";
            this.Title = "Time Station";


        }
        else if (ViewState["PageMode"].ToString() == "Login-Start")
        {
            HideUserControls();
            Login1.Clear();
            Login1.Visible = true;
            this.Title = "Time Station Login";
        }
        else if (ViewState["PageMode"].ToString() == "Login-Process")
        {
            HideUserControls();
            // The mode is emptied first so that each outcome below sets its own next mode.
            ViewState["PageMode"] = "";
            int EmployeeId;
            string DisplayName;
            TimeStationDataAccess da = new TimeStationDataAccess();
            EmployeeId = da.GetEmployeeId(Session["UserName"].ToString(), Session["Password"].ToString(), out DisplayName);
            // A zero id is how the lookup signals that no user matched; a non-zero id also returns
            // the name through the out parameter.
            if (EmployeeId != 0)
            {
                Session["EmployeeID"] = EmployeeId;
                Session["DisplayName"] = DisplayName;
                ViewState["PageMode"] = "JobCode";

                // Job codes are loaded once here for this employee and the current local time; the
                // JobCode mode later only redisplays the control without reloading.
                JobCode1.LoadJobCodes(EmployeeId, DateTime.Now);

                JobCode1.MessageText = "<h1>Greetings " + Session["DisplayName"].ToString() + "</h1>";
                Message1.Timeout = 20;
                JobCode1.Visible = true;
                this.Title = "Time Station Clock In/Out";

            }
            else
            {
                Session["EmployeeID"] = EmployeeId;
                Session["DisplayName"] = "";
                // The mode stays at Login-Process on failure, so a following postback with no new
                // Session mode retries the same stored credentials.
                ViewState["PageMode"] = "Login-Process";
                Message1.Visible = true;
                Message1.Timeout = 3;
                Message1.MessageText = "<h1>Invalid username or password</h1>";
                this.Title = "Time Station";
            }
        }
        else if (ViewState["PageMode"].ToString() == "Message")
        {
            HideUserControls();
            Message1.Visible = true;
            // Shows whatever text was left in Session under Message and queues the login form for
            // the next postback.
            Message1.MessageText = "<h1>" + Session["Message"].ToString() + "</h1>";
            ViewState["PageMode"] = "Login-Start";
            Login1.Clear();
            this.Title = "Time Station";
        }
        else if (ViewState["PageMode"].ToString() == "JobCode")
        {
            HideUserControls();
            JobCode1.Visible = true;

            JobCode1.MessageText = "<h1>Greetings " + Session["DisplayName"].ToString() + "</h1>";
            this.Title = "Time Station Clock In/Out";
        }
        else if (ViewState["PageMode"].ToString() == "JobCode-Process")
        {
            HideUserControls();
            Message1.Visible = true;
            Message1.Timeout = 3;
            // An empty job code is stored as 0 so the decimal conversion below gets a number; an
            // empty string would make Convert.ToDecimal throw.
            if (Session["JobCode"].Equals(""))
                Session["JobCode"] = "0";

            decimal EmployeeId = Convert.ToDecimal(Session["EmployeeID"]);
            string UserName = Session["UserName"].ToString();
            string Password = Session["Password"].ToString();
            DateTime DateTime = System.DateTime.Now;
            string InOrOut = Session["InOrOut"].ToString();
            decimal JobCode = Convert.ToDecimal(Session["JobCode"].ToString());
            TimeStationDataAccess da = new TimeStationDataAccess();
            // The final argument is false here and true in the confirm branch, and the same flag
            // goes on to ProcessPunchResult, where it decides whether code 40 asks for
            // confirmation.
            int punchresult = da.Punch(EmployeeId, UserName, Password, DateTime, InOrOut, JobCode, false);
            ProcessPunchResult(punchresult, false, da);
        }
        else if (ViewState["PageMode"].ToString() == "JobCode-Confirm")
        {
            HideUserControls();
            // Only an explicit Yes re-punches; any other answer drops back to the login form
            // without punching.
            if (MessageDialog1.MessageButtonResult == MessageDialogControl.ButtonResult.Yes)
            {

                Message1.Visible = true;
                Message1.Timeout = 5;

                decimal EmployeeId = Convert.ToDecimal(Session["EmployeeID"]);
                string UserName = Session["UserName"].ToString();
                string Password = Session["Password"].ToString();
                DateTime DateTime = System.DateTime.Now;
                string InOrOut = Session["InOrOut"].ToString();
                decimal JobCode = Convert.ToDecimal(Session["JobCode"].ToString());

                TimeStationDataAccess da = new TimeStationDataAccess();
                int punchresult = da.Punch(EmployeeId, UserName, Password, DateTime, InOrOut, JobCode, true);
                ProcessPunchResult(punchresult, true, da);

            }
            else
            {
                Login1.Visible = true;
                Login1.Clear();
                ViewState["PageMode"] = "Login-Start";
                this.Title = "Time Station Login";
            }
        }
    }
    /// <summary>
    /// Maps the punch code to the next mode and message text; the title is set up front so that
    /// only the confirm case has to change it, and every other path returns to Login-Start with a
    /// cleared login form.
    /// </summary>
    private void ProcessPunchResult(int punchresult, Boolean ignoredoubleclock, TimeStationDataAccess da)
    {
        this.Title = "Time Station Login";
        string InOrOut = Session["InOrOut"].ToString();
        DateTime CurrentTime;
        string Message;

        switch (punchresult)
        {
            case 1:
                CurrentTime = da.GetServerTime();

                // For example, a punch at 15:05 shows its time line as 03:05 PM, below the display
                // name and the in/out text.
                Message = string.Format("<div align='center'><h1>{0}</h1><h1>{1}</h1><h2>{2}</h2><h2>{3}</h2></div>",
                                Session["DisplayName"],
                                InOrOut,
                                CurrentTime.ToString("dddd M/d/yyyy"),
                                CurrentTime.ToString("hh:mm tt"));

                ViewState["PageMode"] = "Login-Start";
                Login1.Clear();
                Message1.Timeout = 3;
                Message1.MessageText = Message;
                break;
            case 2:
                ViewState["PageMode"] = "Login-Start";
                Login1.Clear();
                Message1.Timeout = 3;
                Message1.MessageText = "<h2>Login/Password not found</h2>";
                break;
            case 10:
                ViewState["PageMode"] = "Login-Start";
                Login1.Clear();
                Message1.Timeout = 3;
                Message1.MessageText = "<h2>Date locked by Time Card Run</h2>";
                break;
            case 40:
                // Code 40 asks for confirmation only once; when the flag is already true, it drops
                // to the default branch and shows Error:40.
                if (!ignoredoubleclock)
                {
                    this.Title = "Time Station Confirm";
                    // The mode JobCode-Confirm makes the next load read the dialog's button result
                    // and either repeat the punch or return to login.
                    ViewState["PageMode"] = "JobCode-Confirm";
                    MessageDialog1.Visible = true;
                    Message1.Timeout = 20;
                    Message1.MessageText = "<h2>" + Session["DisplayName"] + ", TimeClock indicates that</h2><h2>you are already " + InOrOut + "</h2><h2>ARE YOU SURE that you wish to clock " + InOrOut + " again?</h2>";
                    break;
                }
                else goto default;
            default:

                // Any code not listed, including 40 on a confirmed retry, is shown raw after
                // Error: with a longer five-second timeout.
                ViewState["PageMode"] = "Login-Start";
                Login1.Clear();
                Message1.Timeout = 5;
                Message1.MessageText = "<h2>Errors encountered while attempting to Clock In/Out. Error:" + punchresult.ToString() + "</h2>";
                break;
        }
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Hides every control before any event handling so the mode branches start from a blank
        // page.
        HideUserControls();

        if (ViewState["PageMode"] == null)
        {
            // Login-Start is set only when no PageMode value exists yet.
            ViewState["PageMode"] = "Login-Start";
        }
    }

}
