<%@ Control Language="C#" AutoEventWireup="true" Inherits="LoginControl" %>
<div>
    User name: <input type="text" id="edtUsername" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="edtUsername" ErrorMessage="User name is required" Text="*" />
    Password: <input type="password" id="edtPassword" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="edtPassword" ErrorMessage="Password is required" Text="*" />
    <input type="submit" id="btnLogin" runat="server" value="Login" onserverclick="btnLogin_ServerClick" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</div>
