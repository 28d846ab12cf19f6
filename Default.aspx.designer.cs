public partial class _Default
{
    protected LoginControl Login1;
    protected MessageControl Message1;
    protected MessageDialogControl MessageDialog1;
    protected JobCodeControl JobCode1;
}
