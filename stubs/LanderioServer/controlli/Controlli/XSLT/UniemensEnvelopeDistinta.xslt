<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform of the receipt's schedule (RicevutaDistinta.xml): one row per employer and position with its workers and amounts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="/DenunceMensili">
    <RicevutaDistinta>
      <xsl:for-each select="Azienda/*[Matricola|CIDA|PRGAZIENDA|CodiceGruppo]">
        <Riga AnnoMeseDenuncia="{../AnnoMeseDenuncia}" CFAzienda="{../CFAzienda}" Sezione="{local-name()}" Posizione="{Matricola|CIDA|PRGAZIENDA|CodiceGruppo}"
              Lavoratori="{count(DenunciaIndividuale|DenunciaAgriIndividuale|Iscritto|Lavoratore)}" Imponibile="{format-number(sum(.//Imponibile|.//Retribuzione), '0.00')}"/>
      </xsl:for-each>
    </RicevutaDistinta>
  </xsl:template>
</xsl:stylesheet>
