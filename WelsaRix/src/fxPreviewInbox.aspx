<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxPreviewInbox" %>
<!DOCTYPE html>
<html><head><title>Preview</title><asp:Literal ID="activeStyleSheet" runat="server" /><script type="text/javascript" src="Scripts/osa.js"></script></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>Message ID</td><td><asp:TextBox ID="txtMessageID" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Message No.</td><td><asp:TextBox ID="txtMsgNo" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Subject</td><td><asp:TextBox ID="txtSubject" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Created</td><td><asp:TextBox ID="txtCrDate" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Status</td><td><asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Remote CSID</td><td><asp:TextBox ID="txtRemoteCSID" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Barcode</td><td><asp:TextBox ID="txtBCValue" runat="server" ReadOnly="true" /></td></tr>
</table>
<asp:Image ID="imgPreviewFax" runat="server" /><br />
<asp:ImageButton ID="btnPrevious" runat="server" ImageUrl="Images/blank.gif" AlternateText="Previous" OnClick="btnPrevious_Click" />
<asp:TextBox ID="txtCurrentpage" runat="server" ReadOnly="true" Width="30" /> / <asp:TextBox ID="txtPageCount" runat="server" ReadOnly="true" Width="30" Text="0" />
<asp:ImageButton ID="btnPageNext" runat="server" ImageUrl="Images/blank.gif" AlternateText="Next" OnClick="btnPageNext_Click" />
<asp:Label ID="lblPage" runat="server" /><br />
Copies <asp:TextBox ID="txtCopies" runat="server" Text="1" Width="40" />
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="Label1" runat="server" />
</form>
</body></html>
