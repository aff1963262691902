<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.Include.Installation.Common.UC_TopLinks" %>
<a href="<%=ApplicationPath%>/Default.aspx">Home</a> |
<a href="<%=ApplicationPath%>/Info/ASPX_Features.aspx">Features</a> |
<a href="<%=ApplicationPath%>/Ref/ASPX_Properties.aspx">Properties</a> |
<a href="<%=ApplicationPath%>/Ex/ASPX_TextProp.aspx">Examples</a> |
<a href="<%=ApplicationPath%>/Support/Contacts.aspx">Contacts</a>
