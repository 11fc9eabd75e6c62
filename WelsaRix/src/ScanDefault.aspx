<%@ Page Language="C#" AutoEventWireup="true" Inherits="ScanDefault" %>
<!DOCTYPE html>
<html><head><title>ScanDefault</title><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function GetJobSettableElementsCallback(a) { document.getElementById('JobSettableElements').value = JSON.stringify(a); Arrived(); }
function GetDeviceSettingsCallback(a) { Arrived(); }
</script></head>
<body onload="CallDevice('<%= requestGetJobSettableElementsURL %>'); CallDevice('<%= requestGetDeviceSettingsURL %>');">
<form id="form1" runat="server"><asp:HiddenField ID="JobSettableElements" runat="server" /></form>
</body></html>
