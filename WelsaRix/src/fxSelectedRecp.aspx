<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxSelectedRecp" %>
<!DOCTYPE html>
<html><head><title>Recipients</title><link rel="stylesheet" type="text/css" href="VGA.css" /></head>
<body><form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="AddressID" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RecipientName" HeaderText="Name" />
<asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
<asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
</Columns>
</asp:GridView>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
</form></body></html>
