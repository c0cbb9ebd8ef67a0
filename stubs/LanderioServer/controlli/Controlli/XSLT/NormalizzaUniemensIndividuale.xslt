<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's normalization of a UniEmens declaration: the file to transmit, without the characteristics the service added, names in upper case. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="CaratteristicheContributive|CaratteristicheContributivePubblico|CarContrPosAgri|CarContrPosSportSpet"/>
  <xsl:template match="Cognome/text()|Nome/text()|RagSocAzienda/text()|RagSocMittente/text()">
    <xsl:value-of select="rt:Maiuscolo(.)"/>
  </xsl:template>
</xsl:stylesheet>
