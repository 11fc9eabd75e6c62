<%@ Page Language="C#" AutoEventWireup="true" Inherits="PrintSetting" %>
<!DOCTYPE html>
<html><head><title>PrintSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function SaveCopies() {
    var c = document.getElementById('id_copies').value;
    if (!/^\d+$/.test(c) || +c < <%= min %> || +c > <%= max %>) { alert('<%= String.Format(Resources.OSAStrings.COPIES_ERROR_MESSAGE, min, max) %>'); return false; }
    var x = new XMLHttpRequest();
    x.open('POST', 'SetParameter.aspx', false);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.send('Copies=' + c + '&ColorMode=' + document.getElementById('id_color_mode').value);
    return true;
}
function Start() { if (SaveCopies()) { document.getElementById('id_btn_start').disabled = true; CallDevice('<%= requestExecuteJobURL %>'); } }
function ExecuteJobCallback(a) {
    if (a.jobId) { document.getElementById('jid').value = a.jobId; document.getElementById('job').submit(); }
    else { alert(ErrorText(a.error)); document.getElementById('id_btn_start').disabled = false; }
}
</script></head>
<body>
<form id="print_setting_form" runat="server">
<asp:Label ID="id_Label_Title" runat="server" /> <asp:Label ID="id_Label_Guide" runat="server" />
<table>
<tr><td>Copies</td><td><input type="text" id="id_copies" value="<%= strCopiesVal %>" /></td></tr>
<tr><td>Color</td><td><select id="id_color_mode"><option value="auto">Auto</option><option value="monochrome" <%= strColorModeVal == "monochrome" ? "selected=\"selected\"" : "" %>>Black &amp; white</option></select></td></tr>
<tr><td><a href="PaperSetting.aspx" onclick="return SaveCopies();">Paper</a></td><td><asp:Label ID="id_Label_Paper" runat="server" /></td></tr>
<tr><td><a href="ProcessingSetting.aspx" onclick="return SaveCopies();">Output</a></td><td><asp:Label ID="id_Label_Processing" runat="server" /></td></tr>
<tr><td><a href="DuplexSetting.aspx" onclick="return SaveCopies();">Duplex</a></td><td><asp:Label ID="id_Label_Duplex_Dir" runat="server" /></td></tr>
<tr><td><a href="FilingSetting.aspx" onclick="return SaveCopies();">Filing</a></td><td><asp:Label ID="id_Label_Retention" runat="server" /> <asp:Label ID="id_Label_Filing" runat="server" /></td></tr>
</table>
<input type="button" id="id_btn_start" value="Start" onclick="Start();" />
</form>
<form id="job" method="post" action="JobPrintStatus.aspx"><input type="hidden" id="jid" name="jid" /></form>
</body></html>
