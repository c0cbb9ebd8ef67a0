<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's counters transform: the declaration (forced or enriched) with its counters and the version of the controls that checked it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:param name="indexPath"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="/*">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
      <Contatori>
        <NumAziende><xsl:value-of select="count(Azienda|AziendaDichiarante)"/></NumAziende>
        <NumDenunceIndividuali><xsl:value-of select="count(.//DenunciaIndividuale|.//DenunciaAgriIndividuale|.//Iscritto|.//PosSportSpet/Lavoratore)"/></NumDenunceIndividuali>
        <TotaleContributi><xsl:value-of select="format-number(sum(.//DenunciaIndividuale/Contributo|.//Iscritto/Contributo), '0.00')"/></TotaleContributi>
        <VersioneControlli><xsl:value-of select="document($indexPath)//Versione/VersCtrl"/></VersioneControlli>
      </Contatori>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
