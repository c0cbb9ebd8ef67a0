<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform extracting from a UniEmens declaration the agricultural positions to ask the service about:
     a DataSet (NewDataSet) with one PosDMAGCC row per PosAgri. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="/">
    <NewDataSet>
      <xsl:for-each select="//Azienda/PosAgri">
        <PosDMAGCC>
          <CIDA><xsl:value-of select="CIDA"/></CIDA>
          <AnnoMeseDenuncia><xsl:value-of select="translate(../AnnoMeseDenuncia, '-', '')"/></AnnoMeseDenuncia>
          <CodiceFiscaleAziendaDich><xsl:value-of select="../CFAzienda"/></CodiceFiscaleAziendaDich>
          <TipoRichiesta>P</TipoRichiesta>
        </PosDMAGCC>
      </xsl:for-each>
    </NewDataSet>
  </xsl:template>
</xsl:stylesheet>
