<%@ Page Language="C#" AutoEventWireup="true" Inherits="ResolutionSetting" %>
<!DOCTYPE html>
<html><head><title>ResolutionSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="resolution_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" /><asp:HiddenField ID="HiddenResolution" runat="server" />
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="btn_OK_Click" /></form></body></html>
