<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ref.ASPX_Properties" %>
<!DOCTYPE html>
<html>
<head><title>Properties</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
