<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform of a declaration into its HTML schedule (LogDistinta): employers, positions, workers and amounts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" encoding="utf-8"/>
  <xsl:template match="/*">
    <html>
      <head><title>Distinta</title></head>
      <body>
        <h1>Distinta <xsl:value-of select="local-name()"/></h1>
        <table border="1">
          <tr><th>Mese</th><th>Azienda</th><th>Sezione</th><th>Posizione</th><th>Lavoratori</th><th>Imponibile</th></tr>
          <xsl:for-each select="*/*[Matricola|CIDA|PRGAZIENDA|CodiceGruppo][../AnnoMeseDenuncia] | AziendaDichiarante">
            <tr>
              <td><xsl:value-of select="../AnnoMeseDenuncia|AnnoMeseDenuncia"/></td>
              <td><xsl:value-of select="../CFAzienda|self::AziendaDichiarante/CFAzienda"/></td>
              <td><xsl:value-of select="local-name()"/></td>
              <td><xsl:value-of select="Matricola|CIDA|PRGAZIENDA|CodiceGruppo"/></td>
              <td><xsl:value-of select="count(DenunciaIndividuale|DenunciaAgriIndividuale|Iscritto|Lavoratore)"/></td>
              <td><xsl:value-of select="format-number(sum(.//Imponibile|.//Retribuzione), '0.00')"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
