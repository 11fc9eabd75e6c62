<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.OSA40Ex.FileFormatSetting" %>
<!DOCTYPE html>
<html><head><title>FileFormatSetting</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script>
<script type="text/javascript">
function V(id) { return document.getElementById(id).value; }
function Show(id, on) { document.getElementById(id).style.display = on ? '' : 'none'; }
// copies the lists' choice into the hidden fields the page saves
function Sync() {
    var mono = V('id_monochro_color_list') == 'monochrome';
    var f = V(mono ? 'id_file_format_mono_list' : 'id_file_format_color_list');
    var black = { pdf: 'priority_black_pdf', pdfa: 'priority_black_pdfa', encrypt_pdf: 'encrypt_priority_black_pdf' }[f];
    var r = V(black ? 'id_compression_ratio_priority_black_list' : 'id_compression_ratio_list');
    Show('id_div_mono', mono); Show('id_div_color', !mono); Show('id_div_black', black); Show('id_div_ratio', !black);
    if (!mono && r == 'priority_black') f = black; else if (!mono) document.getElementById('HiddenCompressionRatio').value = r;
    Show('id_div_encpdfpass', f.indexOf('encrypt') == 0);
    document.getElementById('HiddenColorMode').value = V('id_monochro_color_list');
    document.getElementById('HiddenFileFormat').value = f;
    document.getElementById('HiddenCompression').value = mono ? V('id_compression_mono_list') : 'jpeg';
}
</script></head>
<body onload="Sync();"><form id="file_format_form" runat="server"><asp:Label ID="id_Label_Title" runat="server" />
<asp:HiddenField ID="HiddenColorMode" runat="server" /><asp:HiddenField ID="HiddenFileFormat" runat="server" />
<asp:HiddenField ID="HiddenCompression" runat="server" /><asp:HiddenField ID="HiddenCompressionRatio" runat="server" />
<div><asp:DropDownList ID="id_monochro_color_list" runat="server" onchange="Sync();" /></div>
<div id="id_div_mono"><asp:DropDownList ID="id_file_format_mono_list" runat="server" onchange="Sync();" />
<asp:DropDownList ID="id_compression_mono_list" runat="server" onchange="Sync();" /></div>
<div id="id_div_color"><asp:DropDownList ID="id_file_format_color_list" runat="server" onchange="Sync();" />
<span id="id_div_black"><asp:DropDownList ID="id_compression_ratio_priority_black_list" runat="server" onchange="Sync();" /></span>
<span id="id_div_ratio"><asp:DropDownList ID="id_compression_ratio_list" runat="server" onchange="Sync();" /></span></div>
<div id="id_div_encpdfpass"><asp:TextBox ID="id_inp_encpdfpass" runat="server" TextMode="Password" /></div>
<asp:Button ID="id_btn_ok" runat="server" Text="OK" OnClick="Btn_OK_Click" /></form></body></html>
