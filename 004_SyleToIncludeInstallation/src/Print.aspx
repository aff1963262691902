<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.ASPX_Print" %>
<!DOCTYPE html>
<html>
<head><title>Printable version</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
