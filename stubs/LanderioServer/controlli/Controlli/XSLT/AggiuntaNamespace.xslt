<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform that puts the normalized UniEmens declaration in the namespace of the transmitted files. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="*">
    <xsl:element name="{local-name()}" namespace="urn:landerio:uniemens"><xsl:copy-of select="@*"/><xsl:apply-templates/></xsl:element>
  </xsl:template>
</xsl:stylesheet>
