<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<%@ Register TagPrefix="ts" TagName="MessageDialog" Src="messagedialogcontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="Message" Src="messagecontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="Login" Src="logincontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="JobCode" Src="JobCodeControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Time Station</title>
</head>
<body>
    <form runat="server">
        <ts:Message ID="Message1" runat="server" />
        <ts:MessageDialog ID="MessageDialog1" runat="server" />
        <ts:Login ID="Login1" runat="server" />
        <ts:JobCode ID="JobCode1" runat="server" />
    </form>
</body>
</html>
