<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<%@ Register TagPrefix="ts" TagName="MessageDialog" Src="001_part/src/_deprecated_messagedialogcontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="Message" Src="002_part/src/messagecontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="Login" Src="003_part/src/logincontrol.ascx" %>
<%@ Register TagPrefix="ts" TagName="JobCode" Src="005_part/src/JobCodeControl.ascx" %>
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
