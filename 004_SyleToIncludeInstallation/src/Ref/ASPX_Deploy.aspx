<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ref.ASPX_Deploy" %>
<!DOCTYPE html>
<html>
<head><title>Deploy</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
