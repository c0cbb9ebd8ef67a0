<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform adding to the normalized Emens declaration the errors of the extended checks (LogVal.xml beside the work folder). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="/*">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
      <ErroriControlliEstesi>
        <xsl:for-each select="document('../LogVal.xml')/Elaborazione/Errore[@gravita &gt; 0]">
          <Errore codice="{@iderr}" gravita="{@gravita}" contesto="{@contesto}"><xsl:value-of select="Msg"/></Errore>
        </xsl:for-each>
      </ErroriControlliEstesi>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
