<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Common.UC_Main" %>
<%@ Register TagPrefix="nav" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls" %>
<%=NavJS%><%=MenuJS%><%=SubmitJS%>
<table width="100%" cellpadding="4" cellspacing="0" border="0" style="font-family:Verdana,Arial,sans-serif; font-size:12px;">
	<tr>
		<td colspan="2" style="border-bottom:solid 1px #999999;"><div style="float:right"><asp:PlaceHolder id="PH_LoggedInfo" runat="server" /></div><asp:PlaceHolder id="PH_TopMenu" runat="server" /></td>
	</tr>
	<tr>
		<td valign="top" width="220"><b><%=MainMenuTitle%></b><br /><nav:GalsaBex id="nv1" runat="server" ClientSideProcedureName="Nav" /></td>
		<td valign="top"><asp:PlaceHolder id="PH_MainData" runat="server" /></td>
	</tr>
</table>
