<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.ASPX_Features" %>
<!DOCTYPE html>
<html>
<head><title>Features</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
