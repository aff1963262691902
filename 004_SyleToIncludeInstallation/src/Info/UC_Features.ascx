<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_Features" %>
<h2>Features</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<ul>
	<li>Shows a text set in the page or in code.</li>
	<li>Includes a file of the site or a page from an http or https URL.</li>
	<li>Adds the text of further URLs to its content.</li>
	<li>Shows a message panel when the content can't be loaded.</li>
</ul>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
