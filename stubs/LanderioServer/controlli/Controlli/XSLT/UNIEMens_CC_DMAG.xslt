<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform adding to each PosAgri the agricultural characteristics (CarContrPosAgri) that the service returned,
     read from the DataSet file written beside the work folder (CarContr_DMAG_DS.xml). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:variable name="cc" select="document('../CarContr_DMAG_DS.xml')//PosDMAGCC[TipoRichiesta = 'P']"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="PosAgri">
    <xsl:variable name="riga" select="$cc[CIDA = current()/CIDA and AnnoMeseDenuncia = translate(current()/../AnnoMeseDenuncia, '-', '') and CodiceFiscaleAziendaDich = current()/../CFAzienda]"/>
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
      <xsl:for-each select="$riga[1]">
        <CarContrPosAgri>
          <xsl:if test="Esito != '0'"><xsl:copy-of select="Esito|MotivoErrore"/></xsl:if>
          <CodiceFiscaleAzienda><xsl:value-of select="CodiceFiscaleAziendaDich"/></CodiceFiscaleAzienda>
          <xsl:copy-of select="CodiceIstatAzienda|CodiceProgressivoAzienda|TipoDitta1|TipoDitta2|Cognome|Nome|AziendaSomministratrice"/>
          <xsl:if test="ListaCodAg != ''">
            <ListaCodAg><xsl:call-template name="CodAg"><xsl:with-param name="lista" select="concat(ListaCodAg, ',')"/></xsl:call-template></ListaCodAg>
          </xsl:if>
          <InfoAnag><xsl:copy-of select="DenominazioneUrbanistica|Indirizzo|Civico|Edificio|Frazione|CodiceIstatResidenza|ProvinciaResidenza|CAPResidenza|ComuneResidenza"/></InfoAnag>
        </CarContrPosAgri>
      </xsl:for-each>
    </xsl:copy>
  </xsl:template>
  <xsl:template name="CodAg">
    <xsl:param name="lista"/>
    <xsl:if test="contains($lista, ',')">
      <CodAg><xsl:value-of select="normalize-space(substring-before($lista, ','))"/></CodAg>
      <xsl:call-template name="CodAg"><xsl:with-param name="lista" select="substring-after($lista, ',')"/></xsl:call-template>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
