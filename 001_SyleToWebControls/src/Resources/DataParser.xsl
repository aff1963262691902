<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="html" omit-xml-declaration="yes"/>
	<!-- The render settings that GalsaBex appends to the root element -->
	<xsl:variable name="id" select="/*/ID/@val"/>
	<xsl:variable name="k" select="/*/IDCRC/@val"/>
	<xsl:variable name="app" select="/*/ApplicationPath/@val"/>
	<xsl:variable name="skin" select="/*/SkinFolderURL/@val"/>
	<xsl:variable name="clickable" select="/*/AutoPostBack/@val='true' or /*/RunClientSideProcedure/@val='true'"/>
	<xsl:variable name="lines" select="/*/ShowLines/@val='true'"/>
	<xsl:variable name="ocw" select="/*/OpenCloseImgWidth/@val"/>
	<xsl:variable name="och" select="/*/OpenCloseImgHeight/@val"/>
	<xsl:variable name="lw" select="/*/LineImgWidth/@val"/>
	<xsl:variable name="lh" select="/*/LineImgHeight/@val"/>
	<xsl:variable name="p" select="/*/CSSClassesPrefix/@val"/>

	<xsl:template match="/">
		<div id="{$id}" class="{$p}NavMain">
			<xsl:apply-templates select="*/item"/>
		</div>
	</xsl:template>

	<!-- An icon URL that starts with "~" is taken from the application path, any other from the skin folder -->
	<xsl:template name="url">
		<xsl:param name="u"/>
		<xsl:choose>
			<xsl:when test="starts-with($u,'~')"><xsl:value-of select="concat($app,substring($u,2))"/></xsl:when>
			<xsl:otherwise><xsl:value-of select="concat($skin,$u)"/></xsl:otherwise>
		</xsl:choose>
	</xsl:template>
$Processing$
</xsl:stylesheet>
