<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Common.UC_PrintVersionLink" %>
<a href="<%=AddressToOpen%>" target="_blank">Printable version</a>
