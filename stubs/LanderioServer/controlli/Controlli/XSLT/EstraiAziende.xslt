<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform extracting the public employers of a UniEmens declaration (ListaPosPA) for the registry check:
     RichiestaVerifica/DatiDMA, one Azienda per PosPA with its distinct membership/service bodies and their periods. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="/">
    <RichiestaVerifica>
      <DatiDMA>
        <ArrayOfAzienda>
          <xsl:for-each select="//Azienda/ListaPosPA/PosPA">
            <Azienda>
              <CFAzienda><xsl:value-of select="../../CFAzienda"/></CFAzienda>
              <PRGAZIENDA><xsl:value-of select="PRGAZIENDA"/></PRGAZIENDA>
              <xsl:for-each select="Iscritto[not(preceding-sibling::Iscritto[concat(EnteAppartenenza/CFAzienda, EnteAppartenenza/PRGAZIENDA, SedeServizio/CFAzienda, SedeServizio/PRGAZIENDA) = concat(current()/EnteAppartenenza/CFAzienda, current()/EnteAppartenenza/PRGAZIENDA, current()/SedeServizio/CFAzienda, current()/SedeServizio/PRGAZIENDA)])]">
                <xsl:variable name="coppia" select="concat(EnteAppartenenza/CFAzienda, EnteAppartenenza/PRGAZIENDA, SedeServizio/CFAzienda, SedeServizio/PRGAZIENDA)"/>
                <ArrayOfEnteSede>
                  <EnteAppartenenza><CFAzienda><xsl:value-of select="EnteAppartenenza/CFAzienda"/></CFAzienda><PRGAZIENDA><xsl:value-of select="EnteAppartenenza/PRGAZIENDA"/></PRGAZIENDA></EnteAppartenenza>
                  <SedeServizio><CFAzienda><xsl:value-of select="SedeServizio/CFAzienda"/></CFAzienda><PRGAZIENDA><xsl:value-of select="SedeServizio/PRGAZIENDA"/></PRGAZIENDA></SedeServizio>
                  <ArrayOfPeriodo>
                    <xsl:for-each select="../Iscritto[concat(EnteAppartenenza/CFAzienda, EnteAppartenenza/PRGAZIENDA, SedeServizio/CFAzienda, SedeServizio/PRGAZIENDA) = $coppia]">
                      <Periodo><GiornoInizio><xsl:value-of select="GiornoInizio"/></GiornoInizio><GiornoFine><xsl:value-of select="GiornoFine"/></GiornoFine></Periodo>
                    </xsl:for-each>
                  </ArrayOfPeriodo>
                </ArrayOfEnteSede>
              </xsl:for-each>
              <AnnoMeseDenuncia><xsl:value-of select="../../AnnoMeseDenuncia"/></AnnoMeseDenuncia>
            </Azienda>
          </xsl:for-each>
        </ArrayOfAzienda>
        <RicostruzioneCarriera>N</RicostruzioneCarriera>
      </DatiDMA>
    </RichiestaVerifica>
  </xsl:template>
</xsl:stylesheet>
