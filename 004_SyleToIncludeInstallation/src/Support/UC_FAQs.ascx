<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Support.UC_FAQs" %>
<h2>FAQs</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p><b>Why does the control show a message panel?</b><br />The file or URL could not be loaded; the panel names it.</p>
<p><b>Which content wins when both Text and IncludeFileURL are set?</b><br />The Text.</p>
