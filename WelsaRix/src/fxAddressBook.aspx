<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxAddressBook" %>
<script runat="server">
// Mono raises PageIndexChanged only for grids bound by DataSourceID; .NET raises it after every PageIndexChanging.
void GridView1_Paging(object sender, GridViewPageEventArgs e) { GridView1_PageIndexChanging(sender, e); GridView1_PageIndexChanged(sender, e); }
</script>
<!DOCTYPE html>
<html><head><title>Address Book</title><asp:Literal ID="activeStyleSheet" runat="server" /><link rel="stylesheet" type="text/css" href="VGA.css" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="form1" runat="server">
<h1><asp:Image ID="hdr1" runat="server" ImageUrl="Images/blank.gif" /><asp:Label ID="Label4" runat="server" Text="WelsaRix Address Book" /></h1>
<asp:Button ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
<asp:Button ID="btnViewRecp" runat="server" CausesValidation="false" OnClick="btnViewRecp_Click" />
<asp:ImageButton ID="imgWelsarixAddress" runat="server" ImageUrl="Images/blank.gif" AlternateText="Address Book" CausesValidation="false" OnClick="imgWelsarixAddress_Click" />
<asp:ImageButton ID="imgManualEntry" runat="server" ImageUrl="Images/blank.gif" AlternateText="Manual Entry" CausesValidation="false" OnClick="imgManualEntry_Click" />
<asp:ImageButton ID="imgExchange" runat="server" ImageUrl="Images/blank.gif" AlternateText="Outlook" CausesValidation="false" OnClick="imgExchange_Click" />
<asp:RadioButtonList ID="rbtAddressBookType" runat="server" Visible="false" />
<p><asp:Label ID="lblSearch" runat="server" Text="Search" /> <asp:TextBox ID="txtSearch" runat="server" />
<asp:ImageButton ID="imgSearch" runat="server" ImageUrl="Images/blank.gif" AlternateText="Search" CausesValidation="false" OnClick="imgSearch_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="AddressID" AllowPaging="true" PageSize="5"
 OnPageIndexChanging="GridView1_Paging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RecipientName" HeaderText="Name" />
<asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
<asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
</Columns>
</asp:GridView>
<asp:Label ID="lblPage" runat="server" />
<asp:Panel ID="pnlManualEntry" runat="server">
<p><asp:Label ID="Label1" runat="server" Text="Manual entry" /></p>
<p><asp:Label ID="Label2" runat="server" Text="Name" /> <asp:TextBox ID="txtRecipientName" runat="server" /></p>
<p><asp:Label ID="lblCompanyName" runat="server" Text="Company" /> <asp:TextBox ID="txtCompanyName" runat="server" /></p>
<p><asp:Label ID="Label3" runat="server" Text="Fax" /> <asp:TextBox ID="txtFax" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtFax" ErrorMessage="Fax number is required" Text="*" /></p>
<asp:ListBox ID="lstManualAddedRecp" runat="server" Visible="false" />
<asp:Button ID="btnAddManualRecipient" runat="server" Text="Add" OnClick="btnAddManualRecipient_Click" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Panel>
<p><asp:Label ID="lblInfo" runat="server" /></p>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</form></body></html>
