using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class JobCodeControl
{
    protected HtmlGenericControl metaRefresh;
    protected HtmlGenericControl Message;
    protected HtmlGenericControl Confirmation;
    protected ListBox JobCodeList;
}
