<%@ Page Language="C#" AutoEventWireup="true" Inherits="OriginalSizeSetting" %>
<!DOCTYPE html>
<html><head><title>OriginalSizeSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="original_size_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" /><asp:HiddenField ID="HiddenOriginalSize" runat="server" />
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="Button_Click" /></form></body></html>
