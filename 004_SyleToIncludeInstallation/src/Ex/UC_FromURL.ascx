<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ex.UC_FromURL" %>
<h2>From URL</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The control loads a page from a URL; the code then keeps three of its images and shows them here.</p>
<asp:Label id="lblResult" runat="server" />
