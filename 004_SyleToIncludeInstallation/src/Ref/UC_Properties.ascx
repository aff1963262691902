<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ref.UC_Properties" %>
<h2>Properties</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<dl>
	<dt>Text</dt><dd>The text shown by the control; when it is set, it wins over IncludeFileURL.</dd>
	<dt>IncludeFileURL</dt><dd>A file of the site or an http or https URL whose content is shown.</dd>
	<dt>RequestURLTimeout</dt><dd>The timeout of a URL request in milliseconds, kept between 20 and 200000.</dd>
</dl>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
