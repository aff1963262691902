<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Info.UC_LicAgr" %>
<h2>License Agreement</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The control is provided as it is, without warranty of any kind. Using it means accepting this agreement.</p>
