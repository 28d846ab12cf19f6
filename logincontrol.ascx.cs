/*
 * A login form that, when its button posts back, stores the entered username and password,
 * uppercased, in session state with a "Login-Process" page mode. Clear empties both inputs.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class LoginControl : System.Web.UI.UserControl
{
    protected HtmlInputText edtUsername;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected HtmlInputPassword edtPassword;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected HtmlInputButton btnLogin;
    protected ValidationSummary ValidationSummary1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    
    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {
        Session["PageMode"] = "Login-Process";

        Session["UserName"] = edtUsername.Value.ToUpper();
        Session["Password"] = edtPassword.Value.ToUpper();
    }

    /// <summary>
    /// Only the two inputs are reset; session values stored by an earlier click stay in place.
    /// </summary>
    public void Clear()
    {
        edtUsername.Value = "";
        edtPassword.Value = "";
    }

}
