<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.OSA40Ex.SpModeSetting" %>
<!DOCTYPE html>
<html><head><title>SpModeSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
// up to two modes: the buttons' SelectedControl toggles them into HiddenSpecialMode1/2
var chosen = [];
function SelectedControl(id, group, hidden) {
    var i = chosen.indexOf(id);
    if (i >= 0) chosen.splice(i, 1); else if (chosen.push(id) > 2) chosen.shift();
    Mark();
    return false;
}
function Mark() {
    var b = document.getElementById('id_div_group_special_mode').getElementsByTagName('input');
    for (var i = 0; i < b.length; i++) b[i].style.backgroundColor = chosen.indexOf(b[i].id) >= 0 ? '<%= CommonOSA.BasePage.SELECTED_COLOR %>' : '';
    document.getElementById('HiddenSpecialMode1').value = chosen[0] || '';
    document.getElementById('HiddenSpecialMode2').value = chosen[1] || '';
}
window.onload = function () {
    var b = document.getElementById('id_div_group_special_mode').getElementsByTagName('input');
    for (var i = 0; i < b.length; i++) if (b[i].style.backgroundColor) chosen.push(b[i].id);
    Mark();
};
</script></head>
<body><form id="spmode_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" />
<asp:HiddenField ID="MultiItemValue" runat="server" /><asp:HiddenField ID="HiddenSpecialMode1" runat="server" /><asp:HiddenField ID="HiddenSpecialMode2" runat="server" />
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="btn_OK_Click" /></form></body></html>
