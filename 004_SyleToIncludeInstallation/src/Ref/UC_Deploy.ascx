<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ref.UC_Deploy" %>
<h2>Deployment</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>Copy the control's assembly into the bin folder of the web application, register it in the page and place the control where its content belongs.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
