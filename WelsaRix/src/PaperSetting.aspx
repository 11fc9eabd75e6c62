<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.OSA40Ex.PaperSetting" %>
<!DOCTYPE html>
<html><head><title>PaperSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body>
<form id="paper_form" runat="server">
<asp:Label ID="id_Label_Title" runat="server" /> <asp:Button ID="id_paper_ok" runat="server" Text="OK" OnClick="OkButtonClick" /><br />
<asp:HiddenField ID="HiddenPaperSize" runat="server" />
</form>
</body></html>
