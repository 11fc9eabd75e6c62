<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" %>
<!DOCTYPE html>
<html><head><title>Login</title><asp:Literal ID="activeStyleSheet" runat="server" /></head>
<body><form id="form1" runat="server">
<p>User name <asp:TextBox ID="txtUN" runat="server" /></p>
<p>Password <asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></p>
<p><asp:Label ID="lblError" runat="server" CssClass="error" /></p>
<asp:Button ID="btnSubmit" runat="server" Text="Login" OnClick="btnSubmit_Click" />
</form></body></html>
