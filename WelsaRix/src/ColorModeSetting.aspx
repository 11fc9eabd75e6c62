<%@ Page Language="C#" AutoEventWireup="true" Inherits="ColorModeSetting" %>
<!DOCTYPE html>
<html><head><title>ColorModeSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="color_mode_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" /><asp:HiddenField ID="HiddenColorMode" runat="server" />
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="Btn_OK_Click" /></form></body></html>
