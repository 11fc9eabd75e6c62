<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<!DOCTYPE html>
<html><head><title>Default</title><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function GetJobSettableElementsCallback(a) { document.getElementById('JobSettableElements').value = JSON.stringify(a); Arrived(); }
function GetLoginUserElementsCallback(a) { if (a.loginName) document.getElementById('SSO').value = JSON.stringify(a); Arrived(); }
function GetDeviceSettingsCallback(a) { Arrived(); }
</script></head>
<body onload="CallDevice('<%= requestGetJobSettableElementsURL %>'); CallDevice('<%= requestGetDeviceSettingsURL %>'); CallDevice('<%= requestGetLoginUserURL %>');">
<form id="form1" runat="server"><asp:HiddenField ID="JobSettableElements" runat="server" /><asp:HiddenField ID="SSO" runat="server" /></form>
</body></html>
