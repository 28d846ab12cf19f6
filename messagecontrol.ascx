<%@ Control Language="C#" AutoEventWireup="true" Inherits="MessageControl" %>
<meta id="metaRefresh" runat="server" />
<div id="Message" runat="server"></div>
