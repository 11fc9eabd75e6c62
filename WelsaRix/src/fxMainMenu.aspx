<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxMainMenu" %>
<!DOCTYPE html>
<html><head><title>Fax</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body><form id="form1" runat="server">
<p>Sender <asp:TextBox ID="txtSenderName" runat="server" /> Company <asp:TextBox ID="txtSenderCompany" runat="server" /></p>
<p>Subject <asp:TextBox ID="txtSubject" runat="server" /></p>
<p>Note <asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" /></p>
<p>Priority <asp:DropDownList ID="ddlPriority" runat="server">
<asp:ListItem Value="0">Low</asp:ListItem><asp:ListItem Value="1" Selected="True">Normal</asp:ListItem><asp:ListItem Value="2">High</asp:ListItem>
</asp:DropDownList> <asp:CheckBox ID="chkHold" runat="server" Text="Hold" /></p>
<p>Recipient <asp:TextBox ID="txtRecpName" runat="server" /> Company <asp:TextBox ID="txtRecpComp" runat="server" /> Fax <asp:TextBox ID="txtFax" runat="server" /></p>
<p><asp:Label ID="lblError" runat="server" CssClass="error" /></p>
<asp:ImageButton ID="imgFaxOptions" runat="server" ImageUrl="Images/blank.gif" AlternateText="Options" OnClick="imgFaxOptions_Click" />
<asp:ImageButton ID="imgCoverPages" runat="server" ImageUrl="Images/blank.gif" AlternateText="Cover Page" OnClick="imgCoverPages_Click" />
<asp:ImageButton ID="imgAddRecp" runat="server" ImageUrl="Images/blank.gif" AlternateText="Address Book" OnClick="imgAddRecp_Click" />
<asp:Button ID="btnInbox" runat="server" Text="Inbox" OnClick="btnInbox_Click" />
<asp:Button ID="btnContinue" runat="server" Text="Continue" OnClick="btnContinue_Click" />
<asp:ImageButton ID="btnExit" runat="server" ImageUrl="Images/blank.gif" AlternateText="Exit" OnClick="btnExit_Click" />
</form></body></html>
