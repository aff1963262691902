<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ex.UC_TextProp" %>
<%@ Register TagPrefix="inc" Namespace="SyleTo.WebControls" Assembly="SyleTo" %>
<h2>Text Property</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>The Text property holds the text that the control shows as it is. When Text is set, the control shows it and does not load IncludeFileURL.</p>
<div style="border:solid 1px #999999; padding:8px;">
<inc:ValreVo id="incText" runat="server" Text="This text comes from the Text property of the include control." />
</div>
