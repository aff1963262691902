<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Ref.UC_SysReq" %>
<h2>System Requirements</h2>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<p>An ASP.NET web server with the .NET Framework, and access to the URLs that the control includes.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
