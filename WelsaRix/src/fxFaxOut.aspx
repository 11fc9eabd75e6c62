<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxFaxOut" %>
<!DOCTYPE html>
<html><head><title>Send Fax</title><asp:Literal ID="activeStyleSheet" runat="server" /></head>
<body><form id="form1" runat="server">
<h1><asp:Label ID="id_Label_Title" runat="server" Text="Send Fax" /></h1>
<p><asp:Label ID="lblMsgId" runat="server" /></p>
<asp:Button ID="btnReset" runat="server" Text="New Fax" OnClick="btnReset_Click" />
<asp:Button ID="id_status_cancel" runat="server" Text="Exit" OnClick="id_status_cancel_Click" />
</form></body></html>
