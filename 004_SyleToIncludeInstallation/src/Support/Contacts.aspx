<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Support.ASPX_Contacts" %>
<!DOCTYPE html>
<html>
<head><title>Contacts</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
