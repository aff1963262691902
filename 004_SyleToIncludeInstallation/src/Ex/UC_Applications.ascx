<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ex.UC_Applications" %>
<h2>Applications</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>Headers and footers shared by many pages, news taken from another site, and text kept in files that editors change without touching the pages.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
