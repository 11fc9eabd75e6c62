<%@ Page Language="C#" AutoEventWireup="true" Inherits="DuplexSetting" %>
<!DOCTYPE html>
<html><head><title>DuplexSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body>
<form id="duplex_form" runat="server">
<asp:Label ID="id_Label_Title" runat="server" /> <asp:Button ID="id_duplex_ok" runat="server" Text="OK" OnClick="OkButton_Click" /><br />
<asp:HiddenField ID="HiddenDuplex" runat="server" />
</form>
</body></html>
