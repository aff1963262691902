<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.ASPX_LicTypes" %>
<!DOCTYPE html>
<html>
<head><title>License Types</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
