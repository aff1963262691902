<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Support.UC_Contacts" %>
<h2>Contacts</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>Questions about the control and its licenses go to the support team of the vendor.</p>
