/*
 * Shows an HTML message and, once the page finishes loading, turns a meta element into a refresh
 * directive whose delay is held in its content attribute.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class MessageControl : System.Web.UI.UserControl
{
    protected HtmlGenericControl metaRefresh;
    protected HtmlGenericControl Message;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A user control's Page_LoadComplete is not wired by ASP.NET, so it is hooked to the page's event.
        Page.LoadComplete += Page_LoadComplete;
    }

    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        // Hidden controls get no HTTP-EQUIV, so they never refresh.
        if (Visible)
        {
            metaRefresh.Attributes["HTTP-EQUIV"] = "refresh";
        }
    }

    public int Timeout
    {
        // A missing content attribute reads as 0.
        get { return Convert.ToInt32(metaRefresh.Attributes["content"]); }
        set { metaRefresh.Attributes["content"] = value.ToString(); }
    }

    public string MessageText
    {
        get { return Message.InnerHtml; }
        // Set as raw HTML, not escaped.
        set { Message.InnerHtml = value; }
    }
}
