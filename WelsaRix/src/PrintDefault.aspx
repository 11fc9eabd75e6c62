<%@ Page Language="C#" AutoEventWireup="true" Inherits="PrintDefault" %>
<!DOCTYPE html>
<html><head><title>PrintDefault</title><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function GetJobSettableElementsCallback(a) { document.getElementById('JobSettableElements').value = JSON.stringify(a); Arrived(); }
function GetDeviceSettingsCallback(a) {
    document.getElementById('PostScriptEnabled').value = a.PostScriptEnabled;
    document.getElementById('XpsEnabled').value = a.XpsEnabled;
    Arrived();
}
</script></head>
<body onload="CallDevice('<%= requestGetJobSettableElementsURL %>'); CallDevice('<%= requestGetDeviceSettingsURL %>');">
<form id="form1" runat="server"><asp:HiddenField ID="JobSettableElements" runat="server" /><asp:HiddenField ID="PostScriptEnabled" runat="server" /><asp:HiddenField ID="XpsEnabled" runat="server" /><asp:HiddenField ID="filename" runat="server" /></form>
</body></html>
