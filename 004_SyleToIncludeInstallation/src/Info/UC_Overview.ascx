<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_Overview" %>
<h2>Overview</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The include control puts a piece of content into an ASP.NET page: a text given to it, the content of a file of the site, or the page found at a URL.</p>
<p>This installation shows what the control does, how it is set up and where to find help. Use the menu on the left to open a page.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
