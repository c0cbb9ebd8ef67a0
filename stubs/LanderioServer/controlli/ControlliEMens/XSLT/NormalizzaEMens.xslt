<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's normalization of an Emens declaration, run with FENVIRIO's functions on the runtime namespace:
     tax codes and matricole as FENVIRIO validates them, useful weeks within the weeks of the month, without the characteristics the service added. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:rt="urn:landerio-runtime" exclude-result-prefixes="rt">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="CaratteristicheContributive"/>
  <xsl:template match="CFLavoratore/text()">
    <xsl:variable name="cf" select="rt:CodiceFiscaleEsatto(string(.))"/>
    <xsl:value-of select="concat($cf, substring(., 1, 16 * number($cf = '')))"/>
  </xsl:template>
  <xsl:template match="Matricola/text()">
    <xsl:variable name="matricola" select="rt:MatricolaEsatta(string(.))"/>
    <xsl:value-of select="concat($matricola, substring(., 1, 10 * number($matricola = '')))"/>
  </xsl:template>
  <xsl:template match="SettimaneUtili/text()">
    <xsl:variable name="settimane" select="rt:QuanteSettimaneMese(string(../../../AnnoMeseDenuncia))"/>
    <xsl:value-of select="(. &lt;= $settimane) * . + (. &gt; $settimane) * $settimane"/>
  </xsl:template>
</xsl:stylesheet>
