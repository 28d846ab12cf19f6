<%@ Control Language="C#" AutoEventWireup="true" Inherits="JobCodeControl" %>
<meta id="metaRefresh" runat="server" />
<div id="Message" runat="server"></div>
<div id="Confirmation" runat="server"></div>
<asp:ListBox ID="JobCodeList" runat="server" />
<div>
    <input type="submit" id="btnClockIn" runat="server" value="Clock In" onserverclick="btnClockIn_ServerClick" />
    <input type="submit" id="btnClockOut" runat="server" value="Clock Out" onserverclick="btnClockOut_ServerClick" />
</div>
