<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxInbox" %>
<script runat="server">
// Mono raises PageIndexChanged only for grids bound by DataSourceID; .NET raises it after every PageIndexChanging.
void gvInbox_Paging(object sender, GridViewPageEventArgs e) { gvInbox_PageIndexChanging(sender, e); gvInbox_PageIndexChanged(sender, e); }
</script>
<!DOCTYPE html>
<html><head><title>Inbox</title><link rel="stylesheet" type="text/css" href="VGA.css" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="txtSearch" runat="server" /><asp:ImageButton ID="imgSearch" runat="server" ImageUrl="Images/blank.gif" AlternateText="Search" OnClick="imgSearch_Click" />
<asp:GridView ID="gvInbox" runat="server" AutoGenerateColumns="false" DataKeyNames="xMessageID" AllowPaging="true" PageSize="5"
 OnPageIndexChanging="gvInbox_Paging" OnRowCommand="gvInbox_RowCommand">
<Columns>
<asp:BoundField DataField="xMsgNo" HeaderText="No." />
<asp:BoundField DataField="xCrDate" HeaderText="Date" />
<asp:BoundField DataField="xSenderName" HeaderText="Sender" />
<asp:BoundField DataField="xMsgStatus" HeaderText="Status" />
<asp:BoundField DataField="xPageCount" HeaderText="Pages" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Label ID="lblPage" runat="server" /> <asp:Label ID="Label1" runat="server" /><br />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</form>
</body></html>
