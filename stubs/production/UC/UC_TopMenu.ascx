<%@ Control Language="c#" %>
<%-- Stand-in for the top menu of the production web site, which holds the installation under /Include. --%>
<a href="/Include/Default.aspx">Include</a> |
<a href="/Include/Info/ASPX_Features.aspx">Features</a> |
<a href="/Include/Ex/ASPX_TextProp.aspx">Examples</a> |
<a href="/Include/Support/Contacts.aspx">Support</a>
