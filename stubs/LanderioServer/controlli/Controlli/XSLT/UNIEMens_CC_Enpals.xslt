<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the remote LANDERIO server's transform adding to each PosSportSpet the name and category of its activity (CarContrPosSportSpet) that the service returned,
     read from the DataSet file written beside the work folder (CarContr_PosSportSpet_DS.xml). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:strip-space elements="*"/>
  <xsl:variable name="cc" select="document('../CarContr_PosSportSpet_DS.xml')/*/PosSportSpet"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="PosSportSpet">
    <xsl:variable name="riga" select="$cc[CodiceGruppo = current()/CodiceGruppo and NumeroAttivita = current()/NumeroAttivita and Periodo = current()/../AnnoMeseDenuncia]"/>
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
      <CarContrPosSportSpet>
        <Denominazione><xsl:value-of select="$riga/Denominazione"/></Denominazione>
        <CodiceCategoria><xsl:value-of select="$riga/CodiceCategoria"/></CodiceCategoria>
      </CarContrPosSportSpet>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
