<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.OSA40Ex.JobPrintStatus" %>
<!DOCTYPE html>
<html><head><title>JobPrintStatus</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function Poll() { CallDevice('<%= requestGetJobStatusURL %>&t=' + new Date().getTime()); }
function Show(s) {
    var ids = ['QUEUED', 'STARTED', 'FINISHED', 'CANCELED', 'ERROR', 'SUSPENDED'];
    for (var i = 0; i < ids.length; i++) document.getElementById(ids[i]).style.display = ids[i] == s ? '' : 'none';
}
function GetJobStatusCallback(a) {
    var s = a.status || 'ERROR';
    Show(s);
    if (s == 'QUEUED' || s == 'STARTED' || s == 'SUSPENDED') setTimeout(Poll, 1000);
}
function CancelJobCallback(a) { Show(a.status || 'ERROR'); }
</script></head>
<body onload="Poll();">
<asp:Label ID="id_Label_Title" runat="server" />
<div id="QUEUED"><%= detailQueued %></div>
<div id="STARTED" style="display:none"><%= detailStarted %></div>
<div id="SUSPENDED" style="display:none"><%= detailSuspended %></div>
<div id="FINISHED" style="display:none"><%= detailFinished %></div>
<div id="CANCELED" style="display:none"><%= detailCanceled %></div>
<div id="ERROR" style="display:none"><%= detailError %></div>
<input type="button" value="Cancel" onclick="CallDevice('<%= requestCancelJobURL %>');" />
<input type="button" value="Back" onclick="location.href = 'fxInbox.aspx';" />
</body></html>
