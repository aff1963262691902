<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_LicTypes" %>
<h2>License Types</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The control comes with a free license for use on any site. Other license types are described by the vendor.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
