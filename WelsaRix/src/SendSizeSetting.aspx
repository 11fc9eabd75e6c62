<%@ Page Language="C#" AutoEventWireup="true" Inherits="SendSizeSetting" %>
<!DOCTYPE html>
<html><head><title>SendSizeSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="send_size_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" /><asp:HiddenField ID="HiddenSendSize" runat="server" />
<asp:Button ID="id_send_size_ok" runat="server" Text="OK" OnClick="Button_Click" /></form></body></html>
