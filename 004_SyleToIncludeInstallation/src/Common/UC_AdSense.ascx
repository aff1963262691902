<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Common.UC_AdSense" %>
<%-- A plain stand-in box for the advert service, which is not part of this site. --%>
<div style="border:dashed 1px #999999; padding:8px; margin-top:12px; color:#666666;">Advertisement</div>
