<%@ Page Language="C#" AutoEventWireup="true" Inherits="FilingSetting" %>
<!DOCTYPE html>
<html><head><title>FilingSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function SelectFirst(group, hidden) {
    if (!$(hidden).value) SelectedControl($(group).getElementsByTagName('input')[0].id, group, hidden);
}
function ChkRetentionOnClick() {
    $('id_chk_password').disabled = !$('id_chk_retention').checked;
    if ($('id_chk_retention').checked) { SelectFirst('id_div_group_retention', 'HiddenRetention'); ChangeRetentionValue(); }
    ChangePasswordValue();
    ChangeFilingValue();
}
function ChangePasswordValue() { $('id_retention-password').disabled = $('id_chk_password').disabled || !$('id_chk_password').checked; }
function RetentionPasswordCheck() {
    return $('id_chk_retention').checked && ($('id_retention-password').disabled || /^\d{5,8}$/.test($('id_retention-password').value));
}
function ChangeRetentionValue() { SelectFirst('id_div_group_filing', 'HiddenFiling'); }
function ChangeFilingValue() {
    var b = $('id_div_group_filing').getElementsByTagName('input');
    for (var i = 0; i < b.length; i++) b[i].style.backgroundColor = $('id_chk_retention').checked && b[i].id == $('HiddenFiling').value ? '#ffcc00' : '';
}
</script></head>
<body onload="ChangePasswordValue();">
<form id="filing_form" runat="server">
<asp:Label ID="id_Label_Title" runat="server" /> <asp:Button ID="id_filing_ok" runat="server" Text="OK" OnClick="OkButton_Click" /><br />
<asp:HiddenField ID="HiddenRetention" runat="server" /><asp:HiddenField ID="HiddenFiling" runat="server" />
</form>
</body></html>
