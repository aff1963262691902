<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ex.ASPX_Applications" %>
<!DOCTYPE html>
<html>
<head><title>Applications</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
