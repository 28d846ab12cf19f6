<%@ Control Language="C#" AutoEventWireup="true" Inherits="MessageDialogControl" %>
<div>
    <input type="submit" id="btnYes" runat="server" value="Yes" onserverclick="btnYes_ServerClick" />
    <input type="submit" id="btnNo" runat="server" value="No" onserverclick="btnNo_ServerClick" />
</div>
