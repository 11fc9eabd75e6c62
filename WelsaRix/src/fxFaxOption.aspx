<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxFaxOption" %>
<!DOCTYPE html>
<html><head><title>Fax Options</title><link rel="stylesheet" type="text/css" href="VGA.css" /></head>
<body><form id="form1" runat="server">
<p>Billing code <asp:TextBox ID="txtBilling" runat="server" /></p>
<p>Schedule <asp:TextBox ID="txtSchedule" runat="server" /> (yyyy/MM/dd HH:00:00)
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtSchedule" Display="Dynamic"
 ValidationExpression="\d{4}/\d{2}/\d{2} \d{2}:00:00" ErrorMessage="Invalid schedule" /></p>
<p>Tracking <asp:TextBox ID="txtTracking" runat="server" /></p>
<p>Notify email <asp:TextBox ID="txtEmailNotify" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmailNotify" Display="Dynamic"
 ValidationExpression="^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$" ErrorMessage="Invalid email" /></p>
<p><asp:CheckBox ID="chkMSS" runat="server" Text="Notify on success" /> <asp:CheckBox ID="chkMSF" runat="server" Text="Notify on fail" /></p>
<p><asp:Label ID="lblError" runat="server" CssClass="error" /></p>
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</form></body></html>
