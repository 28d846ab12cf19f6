/*
 * Records which of the dialog's two buttons was clicked on a postback, and exposes the choice as a
 * read-only result that stays None until a click handler runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MessageDialogControl : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public enum ButtonResult
    {
        None,
        Yes,
        No
    }

    /// <summary>
    /// This field is not saved in view state, so every request starts it at None, the enum's zero
    /// value; it only holds a choice during the postback whose click set it.
    /// </summary>
    ButtonResult buttonresult;

    public ButtonResult MessageButtonResult
    {
        get
        {
            return buttonresult;
        }
    }

    protected void btnYes_ServerClick(object sender, EventArgs e)
    {
        buttonresult = ButtonResult.Yes;
    }
    protected void btnNo_ServerClick(object sender, EventArgs e)
    {
        buttonresult = ButtonResult.No;
    }
}
