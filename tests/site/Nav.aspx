<%@ Page Language="c#" %>
<%@ Register TagPrefix="nav" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls" %>
<%@ Import Namespace="SyleTo.WebControls" %>
<%-- A page of its own for GalsaBex; the query string sets its properties. --%>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
	if (Request.QueryString["s"] != null) nv.StructureFileURL = Request.QueryString["s"];
	if (Request.QueryString["skin"] != null) nv.SkinFolderURL = Request.QueryString["skin"];
	if (Request.QueryString["prefix"] != null) nv.CSSClassesPrefix = Request.QueryString["prefix"];
	nv.AutoPostBack = Request.QueryString["apb"] == "1";
	nv.ShowLines = Request.QueryString["lines"] == "1";
	nv.ExpandSinglePath = Request.QueryString["esp"] == "1";
	if (Request.QueryString["ext"] == "1") nv.ClientScriptSource = GalsaBex.ClientScriptSourceValues.ExternalFile;
	nv.OnItemClick += delegate(object s, NavEventArgs args) { clicked.Text = args.ItemID; };
	selected.Text = nv.GetSelectedItemID();
}
</script>
<html>
<body>
<form id="Form1" method="post" runat="server">
<nav:GalsaBex id="nv" runat="server" />
<p>Clicked: [<asp:Literal id="clicked" runat="server" />] Selected: [<asp:Literal id="selected" runat="server" />]</p>
</form>
</body>
</html>
