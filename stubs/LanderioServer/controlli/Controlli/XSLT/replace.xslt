<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's replace transform: the declaration with accented letters and marks taken off its texts, which the receipt does not accept. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="text()">
    <xsl:value-of select="rt:SenzaAccenti(.)"/>
  </xsl:template>
</xsl:stylesheet>
