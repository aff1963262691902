<%@ Control Language="c#" %>
<%-- Stand-in for the production web site's box for a visitor who is not signed in. --%>
Not signed in
