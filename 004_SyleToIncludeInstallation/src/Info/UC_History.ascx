<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_History" %>
<h2>History</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>Version 1.0: the first release, with the Text, IncludeFileURL and RequestURLTimeout properties.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
