<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.ASPX_History" %>
<%-- The site's History page, in a site without the frame control (Common/UC_Main.ascx) that it loads. --%>
<html><body><form id="Form1" method="post" runat="server"><asp:PlaceHolder id="PH_Main" runat="server" /></form></body></html>
