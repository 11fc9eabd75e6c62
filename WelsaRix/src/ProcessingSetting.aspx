<%@ Page Language="C#" AutoEventWireup="true" Inherits="ProcessingSetting" %>
<!DOCTYPE html>
<html><head><title>ProcessingSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body>
<form id="processing_form" runat="server">
<asp:Label ID="id_Label_Title" runat="server" /> <asp:Button ID="id_processing_ok" runat="server" Text="OK" OnClick="OkButton_Click" /><br />
<asp:HiddenField ID="HiddenCollate" runat="server" />
</form>
</body></html>
