<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.ASPX_Terms" %>
<!DOCTYPE html>
<html>
<head><title>Terms</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
