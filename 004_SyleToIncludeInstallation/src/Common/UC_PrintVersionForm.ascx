<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Common.UC_PrintVersionForm" %>
<%=SubmitJS%>
<asp:PlaceHolder id="ph_UC_ForPrinting" runat="server" />
