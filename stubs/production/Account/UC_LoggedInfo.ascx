<%@ Control Language="c#" %>
<%-- Stand-in for the production web site's box for a signed-in user. --%>
Signed in
