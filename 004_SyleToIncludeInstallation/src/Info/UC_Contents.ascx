<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_Contents" %>
<h2>Contents</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<ul>
	<li>Information: overview, features, history, license types, license agreement and terms</li>
	<li>Reference: deployment, properties and system requirements</li>
	<li>Examples: the Text property, content from a URL and applications</li>
	<li>Support: contacts and frequently asked questions</li>
</ul>
