<%@ Page Language="C#" AutoEventWireup="true" Inherits="SourceSetting" %>
<!DOCTYPE html>
<html><head><title>SourceSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="src_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" />
<asp:HiddenField ID="HiddenDuplex" runat="server" /><asp:HiddenField ID="HiddenRotation" runat="server" />
<div>Scan <asp:Button ID="id_btn_original_size" runat="server" /> Send <asp:Button ID="id_btn_send_size" runat="server" /></div>
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="OkButton_Click" /></form></body></html>
