<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxCoverPage" %>
<!DOCTYPE html>
<html><head><title>Cover Page</title><link rel="stylesheet" type="text/css" href="VGA.css" /></head>
<body><form id="form1" runat="server">
<asp:RadioButtonList ID="rbtCoverPage" runat="server" DataTextField="CoverPageName" DataValueField="CoverPageID" />
<p><asp:Label ID="lblInfo" runat="server" CssClass="error" /></p>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</form></body></html>
