<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_Terms" %>
<h2>Terms</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The terms of use of this site and of the control it describes.</p>
