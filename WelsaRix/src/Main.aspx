<%@ Page Language="C#" AutoEventWireup="true" Inherits="Main" %>
<!DOCTYPE html>
<html><head><title>Main</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function SetPreview(v) {
    var x = new XMLHttpRequest();
    x.open('POST', 'SetParameter.aspx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.send('Preview=' + v);
}
function ExecuteJobCallback(a) {
    if (a.jobId) { document.getElementById('jid').value = a.jobId; document.getElementById('job').submit(); }
    else { alert(ErrorText(a.error)); document.getElementById('id_btn_start').disabled = false; }
}
</script></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="id_Label_Title" runat="server" />
<table>
<tr><td><a href="SourceSetting.aspx">Original</a></td><td><asp:Label ID="id_label_scan" runat="server" /> / <asp:Label ID="id_label_send" runat="server" /></td></tr>
<tr><td>Exposure</td><td><asp:Label ID="id_label_exposure_level" runat="server" /> <asp:Label ID="id_label_exposure_mode" runat="server" /></td></tr>
<tr><td><a href="ResolutionSetting.aspx">Resolution</a></td><td><asp:Label ID="id_label_resolution" runat="server" /></td></tr>
<tr id="id_tr_color_mode" runat="server"><td runat="server"><a href="ColorModeSetting.aspx">Color mode</a></td><td runat="server"><asp:Label ID="id_label_color_mode" runat="server" /></td></tr>
<tr><td><a href="FileFormatSetting.aspx">File format</a></td><td><asp:Label ID="id_label_file_format" runat="server" /></td></tr>
<tr <%= compressionStyle %>><td>Compression</td><td><asp:Label ID="id_label_file_comp" runat="server" /></td></tr>
<tr <%= compressionRatioStyle %>><td>Compression ratio</td><td><asp:Label ID="id_label_file_comp_ratio" runat="server" /></td></tr>
<tr><td><a href="SpModeSetting.aspx">Special modes</a></td><td><asp:Label ID="id_label_special_mode" runat="server" /></td></tr>
<tr><td>Preview</td><td><input type="checkbox" id="id_preview" onclick="SetPreview(this.checked)" <%= strPreviewVal == "true" ? "checked=\"checked\"" : "" %> /></td></tr>
</table>
<input type="button" id="id_btn_start" value="Start" onclick="this.disabled = true; CallDevice('<%= requestExecuteJobURL %>');" />
</form>
<form id="job" method="post" action="JobStatus.aspx"><input type="hidden" id="jid" name="jid" /></form>
</body></html>
